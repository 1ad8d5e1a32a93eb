// Replaces DevExpress.Data.ColumnSortOrder (DevExpress, which cannot be had here).
namespace DevExpress.Data
{
	public enum ColumnSortOrder
	{
		None,
		Ascending,
		Descending
	}
}
