using DevExpress.XtraEditors;

namespace Devart.Windows.Forms.XtraEditors
{
	/// <summary>
	/// The product's label.
	/// </summary>
	public class DLabelControl : LabelControl
	{
		private Devart.Shell.Drawing.ImageDescriptor image;

		public DLabelControl()
		{
		}

		/// <param name="autoSize">True to size the label to its text.</param>
		public DLabelControl(bool autoSize)
		{
			AutoSize = autoSize;
		}

		/// <summary>
		/// The image shown before the text, from the shell's image repository.
		/// </summary>
		public new Devart.Shell.Drawing.ImageDescriptor Image
		{
			get { return image; }
			set
			{
				image = value;
				base.Image = value != null ? value.GetImage() : null;
				ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			}
		}
	}
}
