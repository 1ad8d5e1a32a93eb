// Replaces DevExpress.XtraCharts.XYDiagram (DevExpress, which cannot be had here): the diagram of bar and area series: an argument axis, a value axis and a pane.
namespace DevExpress.XtraCharts
{
	public class XYDiagram : Diagram
	{
		private readonly RectangleIndents margins = new RectangleIndents { All = 5 };
		private readonly AxisX axisX = new AxisX();
		private readonly AxisY axisY = new AxisY();
		private readonly XYDiagramDefaultPane defaultPane = new XYDiagramDefaultPane();

		public RectangleIndents Margins
		{
			get { return margins; }
		}

		public AxisX AxisX
		{
			get { return axisX; }
		}

		public AxisY AxisY
		{
			get { return axisY; }
		}

		public XYDiagramDefaultPane DefaultPane
		{
			get { return defaultPane; }
		}
	}
}
