// Replaces DevExpress.XtraVerticalGrid.TreeButtonStyle (DevExpress, which cannot be had here).
namespace DevExpress.XtraVerticalGrid
{
	public enum TreeButtonStyle
	{
		Default,
		TreeView,
		ExplorerBar
	}
}
