// Replaces DevExpress.XtraTab.TabPageChangingEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraTab
{
	public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
}
