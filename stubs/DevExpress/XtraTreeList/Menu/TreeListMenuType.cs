// Replaces DevExpress.XtraTreeList.Menu.TreeListMenuType (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList.Menu
{
	public enum TreeListMenuType
	{
		Column,
		Footer,
		Node,
		User
	}
}
