// Replaces DevExpress.XtraTreeList.NodeEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
