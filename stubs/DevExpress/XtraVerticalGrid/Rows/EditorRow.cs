// Replaces DevExpress.XtraVerticalGrid.Rows.EditorRow (DevExpress, which cannot be had here): a row
// showing the values of one data member.
namespace DevExpress.XtraVerticalGrid.Rows
{
	public class EditorRow : BaseRow
	{
	}
}
