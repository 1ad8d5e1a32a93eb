// Replaces DevExpress.XtraGrid.Views.Grid.GridEditingMode (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridEditingMode
	{
		Default,
		Inplace,
		EditForm
	}
}
