// Replaces DevExpress.XtraCharts.AnnotationCollection (DevExpress, which cannot be had here): the annotations of a chart.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
	public class AnnotationCollection : Collection<TextAnnotation>
	{
	}
}
