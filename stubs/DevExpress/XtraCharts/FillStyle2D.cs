// Replaces DevExpress.XtraCharts.FillStyle2D (DevExpress, which cannot be had here): the fill of a 2D series view.
namespace DevExpress.XtraCharts
{
	public class FillStyle2D : FillStyleBase
	{
		public FillStyle2D()
		{
			FillMode = FillMode.Solid;
		}
	}
}
