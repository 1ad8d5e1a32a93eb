// Replaces DevExpress.XtraEditors.Controls.ChangingEventArgs (DevExpress, which cannot be had here):
// an edit value about to change; setting Cancel keeps the old one.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; private set; }

		public object NewValue { get; set; }
	}
}
