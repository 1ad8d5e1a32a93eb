// Replaces DevExpress.XtraGrid.ColumnSortMode (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode
	{
		Default,
		Value,
		DisplayText,
		Custom
	}
}
