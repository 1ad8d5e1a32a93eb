// Replaces DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs (DevExpress, which
// cannot be had here): the value an in-place editor is about to post; a handler may change it.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
	public class BaseContainerValidateEditorEventArgs : CancelEventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value)
		{
			Value = value;
			Valid = true;
		}

		public object Value { get; set; }

		public bool Valid { get; set; }

		public string ErrorText { get; set; }
	}
}
