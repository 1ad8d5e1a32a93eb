// Replaces DevExpress.XtraVerticalGrid.Rows.CategoryRow (DevExpress, which cannot be had here): a
// caption row that groups the rows under it.
namespace DevExpress.XtraVerticalGrid.Rows
{
	public class CategoryRow : BaseRow
	{
	}
}
