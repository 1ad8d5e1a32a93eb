// Replaces DevExpress.XtraCharts.PaletteRepository (DevExpress, which cannot be had here): the palettes a chart knows by name.
using System.Collections.Generic;

namespace DevExpress.XtraCharts
{
	public class PaletteRepository
	{
		private readonly Dictionary<string, Palette> palettes = new Dictionary<string, Palette>();

		public Palette this[string name]
		{
			get
			{
				Palette palette;
				return name != null && palettes.TryGetValue(name, out palette) ? palette : null;
			}
		}

		public void RegisterPalette(Palette palette)
		{
			palettes[palette.Name] = palette;
		}
	}
}
