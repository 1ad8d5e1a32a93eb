// Replaces DevExpress.XtraCharts.GridLines (DevExpress, which cannot be had here): the lines an axis draws across the diagram at its ticks.
namespace DevExpress.XtraCharts
{
	public class GridLines
	{
		private readonly LineStyle lineStyle = new LineStyle();

		public GridLines()
		{
			Visible = true;
		}

		public bool Visible { get; set; }

		public LineStyle LineStyle
		{
			get { return lineStyle; }
		}
	}
}
