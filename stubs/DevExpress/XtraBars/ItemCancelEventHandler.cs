// Replaces DevExpress.XtraBars.ItemCancelEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraBars
{
	public delegate void ItemCancelEventHandler(object sender, ItemCancelEventArgs e);
}
