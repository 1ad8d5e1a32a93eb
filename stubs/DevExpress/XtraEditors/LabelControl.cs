// Replaces DevExpress.XtraEditors.LabelControl (DevExpress, which cannot be had here): a Label
// that sizes itself as AutoSizeMode says and shows its ToolTip text on hover.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class LabelControl : Label
	{
		private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
		private readonly DevExpress.Utils.AppearanceObject appearance = new DevExpress.Utils.AppearanceObject();
		private Font baseFont;
		private string toolTip;
		private ToolTip toolTipControl;

		private readonly LabelControlImageOptions imageOptions = new LabelControlImageOptions();

		public LabelControl()
		{
			AutoSize = true;
			ShowToolTips = true;
			appearance.Changed += delegate { ApplyAppearance(); ApplyImage(); };
		}

		/// <summary>
		/// DevExpress draws a subset of HTML tags in the text when set; here the text is shown as it is.
		/// </summary>
		public bool AllowHtmlString { get; set; }

		/// <summary>
		/// The label's border (NoBorder and Default draw none, the others a single line).
		/// </summary>
		public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Simple; }
			set { base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder || value == DevExpress.XtraEditors.Controls.BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		/// <summary>
		/// The label's image.
		/// </summary>
		public LabelControlImageOptions ImageOptions
		{
			get { return imageOptions; }
		}

		public new LabelAutoSizeMode AutoSizeMode
		{
			get { return autoSizeMode; }
			set
			{
				autoSizeMode = value;
				AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
				if (value == LabelAutoSizeMode.Vertical)
					FitHeight();
			}
		}

		/// <summary>
		/// The font size change, fore colour and text options of the label; each change is applied
		/// at once.
		/// </summary>
		public DevExpress.Utils.AppearanceObject Appearance
		{
			get { return appearance; }
		}

		public bool ShowToolTips { get; set; }

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value;
				if (toolTipControl == null)
					toolTipControl = new ToolTip();
				toolTipControl.SetToolTip(this, ShowToolTips ? value : null);
			}
		}

		/// <summary>
		/// Draws a line from the end of the text to the right edge (a group caption).
		/// </summary>
		public bool LineVisible
		{
			get { return lineVisible; }
			set
			{
				lineVisible = value;
				Invalidate();
			}
		}

		private bool lineVisible;

		/// <summary>
		/// Where the line of LineVisible is drawn; the line is drawn beside the text whatever it is.
		/// </summary>
		public LineLocation LineLocation { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (lineVisible)
			{
				int start = TextRenderer.MeasureText(e.Graphics, Text, Font).Width + 4;
				int y = Height / 2;
				if (start < Width)
				{
					e.Graphics.DrawLine(SystemPens.ControlDark, start, y, Width - 1, y);
				}
			}
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			if (autoSizeMode == LabelAutoSizeMode.Vertical)
				FitHeight();
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			if (autoSizeMode == LabelAutoSizeMode.Vertical)
				FitHeight();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTipControl != null)
				toolTipControl.Dispose();
			base.Dispose(disposing);
		}

		private void ApplyAppearance()
		{
			if (baseFont == null)
				baseFont = Font;
			Font = appearance.FontSizeDelta != 0 ? new Font(baseFont.FontFamily, Math.Max(1f, baseFont.Size + appearance.FontSizeDelta), baseFont.Style) : baseFont;
			if (!appearance.ForeColor.IsEmpty)
				ForeColor = appearance.ForeColor;
			if (!appearance.BackColor.IsEmpty)
				BackColor = appearance.BackColor;
			AutoEllipsis = appearance.TextOptions.Trimming == DevExpress.Utils.Trimming.EllipsisCharacter || appearance.TextOptions.Trimming == DevExpress.Utils.Trimming.EllipsisWord;
			switch (appearance.TextOptions.VAlignment)
			{
				case DevExpress.Utils.VertAlignment.Top:
					TextAlign = ContentAlignment.TopLeft;
					break;
				case DevExpress.Utils.VertAlignment.Bottom:
					TextAlign = ContentAlignment.BottomLeft;
					break;
				case DevExpress.Utils.VertAlignment.Center:
					TextAlign = ContentAlignment.MiddleLeft;
					break;
			}
		}

		private void FitHeight()
		{
			// Vertical: the width stays, the height follows the wrapped text.
			if (Width <= 0)
				return;
			Size needed = TextRenderer.MeasureText(Text ?? string.Empty, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
			int height = needed.Height + Padding.Vertical;
			if (Height != height)
				Height = height;
		}

		private ImageAlignToText imageAlignToText;

		/// <summary>
		/// Where the appearance's image stands beside the text: left or right of it (None shows no
		/// image).
		/// </summary>
		public ImageAlignToText ImageAlignToText
		{
			get { return imageAlignToText; }
			set
			{
				imageAlignToText = value;
				ApplyImage();
			}
		}

		private void ApplyImage()
		{
			if (imageAlignToText == ImageAlignToText.None && Appearance.Image == null)
				return;
			System.Drawing.Image shown = imageAlignToText == ImageAlignToText.None ? null : Appearance.Image;
			Image = shown;
			switch (imageAlignToText)
			{
				case ImageAlignToText.LeftTop:
					ImageAlign = System.Drawing.ContentAlignment.TopLeft;
					break;
				case ImageAlignToText.LeftCenter:
					ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
					break;
				case ImageAlignToText.LeftBottom:
					ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
					break;
				case ImageAlignToText.RightTop:
					ImageAlign = System.Drawing.ContentAlignment.TopRight;
					break;
				case ImageAlignToText.RightCenter:
					ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
					break;
				case ImageAlignToText.RightBottom:
					ImageAlign = System.Drawing.ContentAlignment.BottomRight;
					break;
			}
			if (shown != null)
			{
				TextAlign = imageAlignToText >= ImageAlignToText.RightTop ? System.Drawing.ContentAlignment.MiddleLeft : System.Drawing.ContentAlignment.MiddleRight;
			}
		}
	}
}
