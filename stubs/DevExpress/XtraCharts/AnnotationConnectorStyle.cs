// Replaces DevExpress.XtraCharts.AnnotationConnectorStyle (DevExpress, which cannot be had here): the line from an annotation to its anchor (none is drawn here).
namespace DevExpress.XtraCharts
{
	public enum AnnotationConnectorStyle
	{
		None,
		Line,
		Tail
	}
}
