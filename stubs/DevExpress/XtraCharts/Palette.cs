// Replaces DevExpress.XtraCharts.Palette (DevExpress, which cannot be had here): a named list of colours; series without a colour of their own take them in turn.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraCharts
{
	public class Palette : IEnumerable<PaletteEntry>
	{
		private readonly List<PaletteEntry> entries = new List<PaletteEntry>();

		public Palette(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public int Count
		{
			get { return entries.Count; }
		}

		public PaletteEntry this[int index]
		{
			get { return entries[index]; }
		}

		public void Add(Color color)
		{
			entries.Add(new PaletteEntry(color));
		}

		public IEnumerator<PaletteEntry> GetEnumerator()
		{
			return entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
