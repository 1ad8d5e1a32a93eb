// Replaces DevExpress.XtraCharts.SeriesViewBase (DevExpress, which cannot be had here): how a series is drawn; Color Empty takes the palette's colour.
using System.Drawing;

namespace DevExpress.XtraCharts
{
	public abstract class SeriesViewBase
	{
		public Color Color { get; set; }

		internal Series Series { get; set; }
	}
}
