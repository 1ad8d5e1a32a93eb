// Replaces DevExpress.XtraBars.BarDockControl (DevExpress, which cannot be had here): the strip at
// one side of a form that holds the tool bars docked there.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarDockControl : Panel
	{
		public BarDockControl()
		{
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		public BarManager Manager { get; set; }
	}
}
