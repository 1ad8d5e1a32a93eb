// Replaces DevExpress.XtraCharts.LegendDirection (DevExpress, which cannot be had here): the order the legend lists the series in.
namespace DevExpress.XtraCharts
{
	public enum LegendDirection
	{
		TopToBottom,
		BottomToTop,
		LeftToRight,
		RightToLeft
	}
}
