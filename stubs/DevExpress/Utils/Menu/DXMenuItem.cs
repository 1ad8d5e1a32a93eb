// Replaces DevExpress.Utils.Menu.DXMenuItem (DevExpress, which cannot be had here): an item of a
// grid's built-in menu.
using System;

namespace DevExpress.Utils.Menu
{
	public class DXMenuItem
	{
		public DXMenuItem()
		{
			Enabled = true;
			Visible = true;
		}

		public DXMenuItem(string caption) : this()
		{
			Caption = caption;
		}

		public string Caption { get; set; }

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public object Tag { get; set; }

		public event EventHandler Click;

		public void PerformClick()
		{
			if (Enabled && Click != null)
				Click(this, EventArgs.Empty);
		}
	}
}
