// Replaces DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Grid
{
	public enum DrawFocusRectStyle
	{
		None,
		CellFocus,
		RowFocus,
		RowFullFocus
	}
}
