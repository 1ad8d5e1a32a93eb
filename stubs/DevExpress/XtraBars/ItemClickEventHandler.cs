// Replaces DevExpress.XtraBars.ItemClickEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraBars
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
