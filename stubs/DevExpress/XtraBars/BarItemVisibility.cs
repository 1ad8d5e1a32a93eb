// Replaces DevExpress.XtraBars.BarItemVisibility (DevExpress, which cannot be had here).
namespace DevExpress.XtraBars
{
	public enum BarItemVisibility
	{
		Always,
		Never,
		OnlyInCustomizing,
		OnlyInRuntime
	}
}
