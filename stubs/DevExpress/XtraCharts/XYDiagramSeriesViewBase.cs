// Replaces DevExpress.XtraCharts.XYDiagramSeriesViewBase (DevExpress, which cannot be had here): the view of a series drawn in an XY diagram; AxisX is the diagram's argument axis.
namespace DevExpress.XtraCharts
{
	public abstract class XYDiagramSeriesViewBase : SeriesViewBase
	{
		private readonly AxisX detachedAxisX = new AxisX();

		/// <summary>
		/// The argument axis of the diagram of the chart holding the series (before the series is
		/// added to a chart, an axis of its own).
		/// </summary>
		public AxisX AxisX
		{
			get
			{
				XYDiagram diagram = Series != null && Series.Owner != null ? Series.Owner.Diagram as XYDiagram : null;
				return diagram != null ? diagram.AxisX : detachedAxisX;
			}
		}
	}
}
