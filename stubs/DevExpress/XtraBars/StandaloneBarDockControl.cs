// Replaces DevExpress.XtraBars.StandaloneBarDockControl (DevExpress, which cannot be had here): a dock
// strip placed anywhere in a form, holding the bars whose StandaloneBarDockControl it is.
namespace DevExpress.XtraBars
{
	public class StandaloneBarDockControl : BarDockControl
	{
	}
}
