// Replaces DevExpress.XtraBars.BarDockStyle (DevExpress, which cannot be had here): the side a bar docks to.
namespace DevExpress.XtraBars
{
	public enum BarDockStyle
	{
		None,
		Left,
		Top,
		Right,
		Bottom,
		Standalone
	}
}
