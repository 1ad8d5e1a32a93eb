// Replaces DevExpress.XtraCharts.Diagram (DevExpress, which cannot be had here): the drawing area of a chart.
namespace DevExpress.XtraCharts
{
	public abstract class Diagram
	{
	}
}
