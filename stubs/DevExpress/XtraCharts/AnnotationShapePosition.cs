// Replaces DevExpress.XtraCharts.AnnotationShapePosition (DevExpress, which cannot be had here): where an annotation stands.
namespace DevExpress.XtraCharts
{
	public abstract class AnnotationShapePosition
	{
	}
}
