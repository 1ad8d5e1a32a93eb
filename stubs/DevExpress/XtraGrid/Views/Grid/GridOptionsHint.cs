// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsHint (DevExpress, which cannot be had here):
// which hints a grid view shows.
namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsHint
	{
		public bool ShowCellHints { get; set; } = true;

		public bool ShowColumnHeaderHints { get; set; } = true;
	}
}
