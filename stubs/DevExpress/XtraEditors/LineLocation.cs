// Replaces DevExpress.XtraEditors.LineLocation (DevExpress, which cannot be had here): where a
// LabelControl draws its line.
namespace DevExpress.XtraEditors
{
	public enum LineLocation
	{
		Default,
		Left,
		Right,
		Top,
		Bottom,
		Center
	}
}
