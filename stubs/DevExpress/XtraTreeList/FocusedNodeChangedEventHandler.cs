// Replaces DevExpress.XtraTreeList.FocusedNodeChangedEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}
