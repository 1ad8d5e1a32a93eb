// Replaces the editor view info of a DevExpress grid cell (DevExpress, which cannot be had here):
// whether the cell shows an error icon and the icon's text.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridCellViewInfo
	{
		public bool ShowErrorIcon { get; set; }

		public string ErrorIconText { get; set; }
	}
}
