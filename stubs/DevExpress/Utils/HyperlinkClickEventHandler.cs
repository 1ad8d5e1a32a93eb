// Replaces DevExpress.Utils.HyperlinkClickEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}
