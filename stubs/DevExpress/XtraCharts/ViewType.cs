// Replaces DevExpress.XtraCharts.ViewType (DevExpress, which cannot be had here): how ChartControl draws a series.
namespace DevExpress.XtraCharts
{
	public enum ViewType
	{
		Bar,
		Area,
		Line
	}
}
