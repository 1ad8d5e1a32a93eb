// Replaces DevExpress.XtraCharts.XYDiagramPaneBase (DevExpress, which cannot be had here): the area of an XY diagram the series are drawn in.
namespace DevExpress.XtraCharts
{
	public abstract class XYDiagramPaneBase
	{
		protected XYDiagramPaneBase()
		{
			BorderVisible = true;
		}

		public bool BorderVisible { get; set; }
	}
}
