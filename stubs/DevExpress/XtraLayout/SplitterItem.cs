// Replaces DevExpress.XtraLayout.SplitterItem (DevExpress, which cannot be had here): a thin bar
// between two items.
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
	public class SplitterItem : BaseLayoutItem
	{
		private readonly Panel bar = new Panel { Cursor = Cursors.HSplit, BackColor = System.Drawing.SystemColors.ControlDark };

		public bool AllowHotTrack { get; set; }

		public SplitterItemResizeMode ResizeMode { get; set; }

		internal override Control HostControl
		{
			get { return bar; }
		}
	}
}
