// Replaces DevExpress.XtraTreeList.PopupMenuShowingEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
