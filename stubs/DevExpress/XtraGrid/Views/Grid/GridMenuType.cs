// Replaces DevExpress.XtraGrid.Views.Grid.GridMenuType (DevExpress, which cannot be had here): the part
// of a grid view a context menu is shown for.
namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridMenuType
	{
		User,
		Summary,
		Column,
		Group,
		Row
	}
}
