// Replaces DevExpress.XtraEditors.Controls.IconSelectionEventArgs (DevExpress, which cannot be had
// here): asks which image of the editor's ImageList a cell shows.
using System;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Controls
{
	public class IconSelectionEventArgs : EventArgs
	{
		public IconSelectionEventArgs(BaseEditViewInfo viewInfo)
		{
			ViewInfo = viewInfo;
			ImageIndex = -1;
		}

		public BaseEditViewInfo ViewInfo { get; private set; }

		public int ImageIndex { get; set; }
	}
}
