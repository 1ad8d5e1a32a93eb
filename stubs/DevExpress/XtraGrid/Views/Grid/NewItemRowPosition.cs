// Replaces DevExpress.XtraGrid.Views.Grid.NewItemRowPosition (DevExpress, which cannot be had
// here): where a grid view shows the row for a new record.
namespace DevExpress.XtraGrid.Views.Grid
{
	public enum NewItemRowPosition
	{
		None,
		Top,
		Bottom
	}
}
