// Replaces DevExpress.XtraCharts.AreaSeriesViewBase (DevExpress, which cannot be had here): a series drawn as a filled area under its line; Transparency 0..255.
namespace DevExpress.XtraCharts
{
	public abstract class AreaSeriesViewBase : XYDiagramSeriesViewBase
	{
		public byte Transparency { get; set; }
	}
}
