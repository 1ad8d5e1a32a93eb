// Replaces DevExpress.XtraCharts.LineStyle (DevExpress, which cannot be had here): the dash pattern of a chart line.
namespace DevExpress.XtraCharts
{
	public class LineStyle
	{
		public LineStyle()
		{
			DashStyle = DashStyle.Solid;
		}

		public DashStyle DashStyle { get; set; }
	}
}
