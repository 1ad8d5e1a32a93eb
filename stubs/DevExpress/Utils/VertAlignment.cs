// Replaces DevExpress.Utils.VertAlignment (DevExpress, which cannot be had here): where text stands
// vertically in its control.
namespace DevExpress.Utils
{
	public enum VertAlignment
	{
		Default,
		Top,
		Center,
		Bottom
	}
}
