using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A flat image button without a background of its own; Pushed keeps it drawn pressed (a
	/// toggle), ToolTip is shown on hover.
	/// </summary>
	public class TransparentButton : Button
	{
		private ToolTip toolTip;
		private string toolTipText;
		private bool pushed;
		private ImageLocation imageLocation = ImageLocation.Default;

		public TransparentButton()
		{
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			BackColor = Color.Transparent;
			UseVisualStyleBackColor = false;
			TabStop = false;
		}

		/// <summary>
		/// True while the button shows as pressed.
		/// </summary>
		public bool Pushed
		{
			get { return pushed; }
			set
			{
				if (pushed == value)
					return;
				pushed = value;
				FlatAppearance.BorderSize = value ? 1 : 0;
				BackColor = value ? SystemColors.ControlLight : Color.Transparent;
				Invalidate();
			}
		}

		/// <summary>
		/// Where the image is drawn; Default keeps the button's own alignment.
		/// </summary>
		public ImageLocation ImageLocation
		{
			get { return imageLocation; }
			set
			{
				imageLocation = value;
				if (value != ImageLocation.Default)
					ImageAlign = ToContentAlignment(value);
			}
		}

		/// <summary>
		/// The hint shown when the pointer rests on the button.
		/// </summary>
		public string ToolTip
		{
			get { return toolTipText; }
			set
			{
				toolTipText = value;
				if (toolTip == null)
					toolTip = new ToolTip();
				toolTip.SetToolTip(this, value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTip != null)
			{
				toolTip.Dispose();
				toolTip = null;
			}
			base.Dispose(disposing);
		}

		private static ContentAlignment ToContentAlignment(ImageLocation location)
		{
			switch (location)
			{
				case ImageLocation.TopLeft: return ContentAlignment.TopLeft;
				case ImageLocation.TopCenter: return ContentAlignment.TopCenter;
				case ImageLocation.TopRight: return ContentAlignment.TopRight;
				case ImageLocation.MiddleLeft: return ContentAlignment.MiddleLeft;
				case ImageLocation.MiddleRight: return ContentAlignment.MiddleRight;
				case ImageLocation.BottomLeft: return ContentAlignment.BottomLeft;
				case ImageLocation.BottomCenter: return ContentAlignment.BottomCenter;
				case ImageLocation.BottomRight: return ContentAlignment.BottomRight;
				default: return ContentAlignment.MiddleCenter;
			}
		}
	
		public bool AllowFocus
		{
			get { return TabStop; }
			set { TabStop = value; }
		}

		public CalcButtonType ButtonType { get; set; }

		private SimpleButtonImageOptions imageOptions;

		public SimpleButtonImageOptions ImageOptions
		{
			get { return imageOptions ?? (imageOptions = new SimpleButtonImageOptions(this)); }
		}

		private DevExpress.XtraEditors.Controls.ButtonPredefines kind;

		/// <summary>
		/// The glyph the button draws: Plus and Minus show as "+" and "-".
		/// </summary>
		public DevExpress.XtraEditors.Controls.ButtonPredefines Kind
		{
			get { return kind; }
			set
			{
				kind = value;
				if (value == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
					Text = "+";
				else if (value == DevExpress.XtraEditors.Controls.ButtonPredefines.Minus)
					Text = "-";
			}
		}

		private Color textColor = Color.Empty;

		/// <summary>
		/// The text colour; Empty keeps the default one.
		/// </summary>
		public Color TextColor
		{
			get { return textColor; }
			set
			{
				textColor = value;
				if (!value.IsEmpty)
					ForeColor = value;
			}
		}

		public bool Transparent
		{
			get { return BackColor == Color.Transparent; }
			set { BackColor = value ? Color.Transparent : SystemColors.Control; }
		}
}
}
