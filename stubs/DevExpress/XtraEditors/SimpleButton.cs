// Replaces DevExpress.XtraEditors.SimpleButton (DevExpress, which cannot be had here): a Button
// with a tool tip, an image location and its best size.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class SimpleButton : Button
	{
		private ImageLocation imageLocation = ImageLocation.Default;
		private string toolTip;
		private ToolTip toolTipControl;
		private SimpleButtonImageOptions imageOptions;

		public SimpleButton()
		{
			AllowFocus = true;
		}

		public SimpleButtonImageOptions ImageOptions
		{
			get { return imageOptions ?? (imageOptions = new SimpleButtonImageOptions(this)); }
		}

		public bool AllowFocus
		{
			get { return GetStyle(ControlStyles.Selectable); }
			set { SetStyle(ControlStyles.Selectable, value); }
		}

		public ImageLocation ImageLocation
		{
			get { return imageLocation; }
			set
			{
				imageLocation = value;
				// Values without a case here, such as TopLeft or BottomRight, keep the previous
				// alignment and layout. DevExpress places the image at that corner.
				switch (value)
				{
					case ImageLocation.MiddleCenter:
						ImageAlign = ContentAlignment.MiddleCenter;
						TextImageRelation = TextImageRelation.Overlay;
						break;
					case ImageLocation.MiddleLeft:
					case ImageLocation.Default:
						ImageAlign = ContentAlignment.MiddleLeft;
						TextImageRelation = TextImageRelation.ImageBeforeText;
						break;
					case ImageLocation.MiddleRight:
						ImageAlign = ContentAlignment.MiddleRight;
						TextImageRelation = TextImageRelation.TextBeforeImage;
						break;
					case ImageLocation.TopCenter:
						ImageAlign = ContentAlignment.TopCenter;
						TextImageRelation = TextImageRelation.ImageAboveText;
						break;
					case ImageLocation.BottomCenter:
						ImageAlign = ContentAlignment.BottomCenter;
						TextImageRelation = TextImageRelation.TextAboveImage;
						break;
				}
			}
		}

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value;
				if (toolTipControl == null)
					toolTipControl = new ToolTip();
				toolTipControl.SetToolTip(this, value);
			}
		}

		/// <summary>
		/// The size the button needs for its text and image.
		/// </summary>
		public Size CalcBestSize()
		{
			return GetPreferredSize(Size.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTipControl != null)
				toolTipControl.Dispose();
			base.Dispose(disposing);
		}
	}
}
