// Replaces DevExpress.XtraTab.TabPageChangedEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraTab
{
	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}
