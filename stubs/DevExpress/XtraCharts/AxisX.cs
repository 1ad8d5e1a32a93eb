// Replaces DevExpress.XtraCharts.AxisX (DevExpress, which cannot be had here): the argument axis of an XY diagram.
namespace DevExpress.XtraCharts
{
	public class AxisX : AxisBase
	{
		public AxisX()
		{
			GridLines.Visible = false;
		}
	}
}
