// Replaces DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs (DevExpress, which cannot
// be had here): the control and point a tool tip is asked for; Info is what to show.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control selectedControl, Point controlMousePosition)
		{
			SelectedControl = selectedControl;
			ControlMousePosition = controlMousePosition;
		}

		public Control SelectedControl { get; private set; }

		public Point ControlMousePosition { get; private set; }

		public ToolTipControlInfo Info { get; set; }
	}
}
