// Replaces DevExpress.Utils.Menu.DXPopupMenu (DevExpress, which cannot be had here): the top menu of a
// grid's built-in menus.
namespace DevExpress.Utils.Menu
{
	public class DXPopupMenu : DXSubMenuItem
	{
	}
}
