// Replaces DevExpress.XtraEditors.ControlNavigator (DevExpress, which cannot be had here): the
// record navigator a grid can show; the stand-in grid shows none and keeps its settings.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class ControlNavigator
	{
		public Padding Margin { get; set; }

		public string Name { get; set; }
	}
}
