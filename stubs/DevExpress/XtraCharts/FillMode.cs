// Replaces DevExpress.XtraCharts.FillMode (DevExpress, which cannot be had here): how a series view is filled.
namespace DevExpress.XtraCharts
{
	public enum FillMode
	{
		Empty,
		Solid,
		Gradient,
		Hatch
	}
}
