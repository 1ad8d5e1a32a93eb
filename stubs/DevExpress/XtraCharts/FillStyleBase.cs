// Replaces DevExpress.XtraCharts.FillStyleBase (DevExpress, which cannot be had here): how a series view is filled.
namespace DevExpress.XtraCharts
{
	public abstract class FillStyleBase
	{
		public FillMode FillMode { get; set; }
	}
}
