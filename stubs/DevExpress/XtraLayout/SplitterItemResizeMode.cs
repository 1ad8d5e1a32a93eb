// Replaces DevExpress.XtraLayout.SplitterItemResizeMode (DevExpress, which cannot be had here).
namespace DevExpress.XtraLayout
{
	public enum SplitterItemResizeMode
	{
		Default,
		OnlyAdjacentControls,
		AllSiblings
	}
}
