// Replaces DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public enum GridHitTest
	{
		None,
		RowCell,
		EmptyRow
	}
}
