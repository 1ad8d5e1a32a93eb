// Replaces DevExpress.XtraCharts.DashStyle (DevExpress, which cannot be had here): the dash pattern of chart lines.
namespace DevExpress.XtraCharts
{
	public enum DashStyle
	{
		Empty,
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}
}
