// Replaces DevExpress.XtraGrid.Views.Grid.RowVisibleState (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Grid
{
	public enum RowVisibleState
	{
		Hidden,
		Visible,
		Partially
	}
}
