// Replaces DevExpress.Utils.ToolTipType (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public enum ToolTipType
	{
		Default,
		Standard,
		SuperTip,
		Flyout
	}
}
