// Replaces DevExpress.XtraCharts.ShapeKind (DevExpress, which cannot be had here): the outline of an annotation.
namespace DevExpress.XtraCharts
{
	public enum ShapeKind
	{
		Rectangle,
		RoundedRectangle,
		Ellipse
	}
}
