// Replaces DevExpress.XtraEditors.FormIconOptions (DevExpress, which cannot be had here): the icon
// of a form, given as an image; the form shows it as its icon.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class FormIconOptions
	{
		private readonly Form form;
		private Image image;

		public FormIconOptions(Form form)
		{
			this.form = form;
		}

		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				if (value == null)
					return;
				try
				{
					using (Bitmap bitmap = new Bitmap(value))
						form.Icon = Icon.FromHandle(bitmap.GetHicon());
				}
				catch (NotImplementedException)
				{
					// The platform cannot make an icon of an image; the form keeps its icon.
				}
				catch (ArgumentException)
				{
				}
			}
		}
	}
}
