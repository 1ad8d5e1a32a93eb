// Replaces DevExpress.XtraCharts.BarSeriesView (DevExpress, which cannot be had here): the view of ViewType.Bar: one bar per point, BarWidth in argument units.
namespace DevExpress.XtraCharts
{
	public class BarSeriesView : XYDiagramSeriesViewBase
	{
		private readonly RectangularBorder border = new RectangularBorder();
		private readonly FillStyle2D fillStyle = new FillStyle2D();

		public BarSeriesView()
		{
			BarWidth = 0.6;
		}

		public double BarWidth { get; set; }

		public RectangularBorder Border
		{
			get { return border; }
		}

		public FillStyleBase FillStyle
		{
			get { return fillStyle; }
		}
	}
}
