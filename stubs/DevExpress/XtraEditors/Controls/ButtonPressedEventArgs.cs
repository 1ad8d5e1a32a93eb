// Replaces DevExpress.XtraEditors.Controls.ButtonPressedEventArgs (DevExpress, which cannot be had here).
using System;

namespace DevExpress.XtraEditors.Controls
{
	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; private set; }
	}
}
