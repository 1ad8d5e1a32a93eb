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
	
		private ImageLocation location = ImageLocation.Default;

		/// <summary>
		/// Where the image stands on the button; Default keeps the button's alignment.
		/// </summary>
		public ImageLocation Location
		{
			get { return location; }
			set
			{
				location = value;
				switch (value)
				{
					case ImageLocation.MiddleLeft: button.ImageAlign = ContentAlignment.MiddleLeft; break;
					case ImageLocation.MiddleRight: button.ImageAlign = ContentAlignment.MiddleRight; break;
					case ImageLocation.TopCenter: button.ImageAlign = ContentAlignment.TopCenter; break;
					case ImageLocation.BottomCenter: button.ImageAlign = ContentAlignment.BottomCenter; break;
					case ImageLocation.Default: break;
					default: button.ImageAlign = ContentAlignment.MiddleCenter; break;
				}
			}
		}
}
}
