// Replaces DevExpress.XtraCharts.AreaSeriesView (DevExpress, which cannot be had here): the view of ViewType.Area.
namespace DevExpress.XtraCharts
{
	public class AreaSeriesView : AreaSeriesViewBase
	{
	}
}
