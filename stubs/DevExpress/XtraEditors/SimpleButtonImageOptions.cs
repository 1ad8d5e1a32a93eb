// Replaces DevExpress.XtraEditors.SimpleButtonImageOptions (DevExpress, which cannot be had here):
// the image of a button, shown on it.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class SimpleButtonImageOptions
	{
		private readonly ButtonBase button;

		public SimpleButtonImageOptions(ButtonBase button)
		{
			this.button = button;
		}

		public Image Image
		{
			get { return button.Image; }
			set { button.Image = value; }
		}
	}
}
