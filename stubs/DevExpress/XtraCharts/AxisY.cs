// Replaces DevExpress.XtraCharts.AxisY (DevExpress, which cannot be had here): the value axis of an XY diagram.
namespace DevExpress.XtraCharts
{
	public class AxisY : AxisBase
	{
	}
}
