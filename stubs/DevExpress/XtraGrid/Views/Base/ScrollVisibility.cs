// Replaces DevExpress.XtraGrid.Views.Base.ScrollVisibility (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Base
{
	public enum ScrollVisibility
	{
		Never,
		Always,
		Auto
	}
}
