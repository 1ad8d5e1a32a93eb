// Replaces DevExpress.XtraEditors.Repository.RepositoryItemImageTextEdit (DevExpress, which cannot be
// had here): a text cell with an image from ImageList; IconSelection chooses the image per cell.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemImageTextEdit : RepositoryItemTextEdit
	{
		public event EventHandler<IconSelectionEventArgs> IconSelection;

		public ImageList ImageList { get; set; }

		/// <summary>
		/// The index in ImageList of the image the cell described by cellInfo shows, -1 for none.
		/// </summary>
		public int GetImageIndex(object cellInfo)
		{
			IconSelectionEventArgs e = new IconSelectionEventArgs(new BaseEditViewInfo(cellInfo));
			IconSelection?.Invoke(this, e);
			return e.ImageIndex;
		}
	}
}
