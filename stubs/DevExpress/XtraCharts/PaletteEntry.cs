// Replaces DevExpress.XtraCharts.PaletteEntry (DevExpress, which cannot be had here): a colour of a palette.
using System.Drawing;

namespace DevExpress.XtraCharts
{
	public class PaletteEntry
	{
		public PaletteEntry(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }
	}
}
