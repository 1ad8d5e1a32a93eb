// Replaces DevExpress.XtraCharts.LegendAlignmentHorizontal (DevExpress, which cannot be had here): where the legend stands across the chart.
namespace DevExpress.XtraCharts
{
	public enum LegendAlignmentHorizontal
	{
		Left,
		LeftOutside,
		Center,
		Right,
		RightOutside
	}
}
