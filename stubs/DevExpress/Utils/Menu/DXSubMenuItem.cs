// Replaces DevExpress.Utils.Menu.DXSubMenuItem (DevExpress, which cannot be had here): a menu that
// holds items.
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
	public class DXSubMenuItem : DXMenuItem
	{
		public DXSubMenuItem()
		{
		}

		public DXSubMenuItem(string caption) : base(caption)
		{
		}

		public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();
	}
}
