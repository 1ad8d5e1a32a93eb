// Replaces DevExpress.Utils.EditorShowMode (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public enum EditorShowMode
	{
		Default,
		MouseDown,
		MouseUp,
		Click,
		MouseDownFocused,
		DoubleClick
	}
}
