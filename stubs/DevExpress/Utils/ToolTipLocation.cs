// Replaces DevExpress.Utils.ToolTipLocation (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public enum ToolTipLocation
	{
		Default,
		BottomLeft,
		BottomCenter,
		BottomRight,
		RightBottom,
		RightCenter,
		RightTop
	}
}
