// Replaces DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler (DevExpress, which cannot be had
// here).
namespace DevExpress.XtraTreeList
{
	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
