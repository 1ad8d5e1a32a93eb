// Replaces DevExpress.XtraCharts.XYDiagramDefaultPane (DevExpress, which cannot be had here): the pane every XY diagram has.
namespace DevExpress.XtraCharts
{
	public class XYDiagramDefaultPane : XYDiagramPaneBase
	{
	}
}
