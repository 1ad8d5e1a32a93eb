// Replaces DevExpress.Utils.AppearanceObject (DevExpress, which cannot be had here): the look a
// control takes: a font size change in points, a fore colour, text options. The control that owns
// it applies each change (Changed).
using System;
using System.Drawing;

namespace DevExpress.Utils
{
	public class AppearanceObject
	{
		private readonly TextOptions textOptions = new TextOptions();
		private int fontSizeDelta;
		private Color foreColor;
		private Color backColor;

		public AppearanceObject()
		{
			textOptions.Changed += delegate { OnChanged(); };
		}

		public event EventHandler Changed;

		/// <summary>
		/// Points added to the control's font size (0 keeps it).
		/// </summary>
		public int FontSizeDelta
		{
			get { return fontSizeDelta; }
			set
			{
				fontSizeDelta = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Empty keeps the control's own fore colour.
		/// </summary>
		public Color ForeColor
		{
			get { return foreColor; }
			set
			{
				foreColor = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Empty keeps the control's own back colour.
		/// </summary>
		public Color BackColor
		{
			get { return backColor; }
			set
			{
				backColor = value;
				OnChanged();
			}
		}

		public TextOptions TextOptions
		{
			get { return textOptions; }
		}

		/// <summary>
		/// The second colour of a gradient background (kept; the stand-ins paint plain colours).
		/// </summary>
		public Color BackColor2 { get; set; }

		/// <summary>
		/// The colour of a border (kept; the stand-ins draw the controls' own borders).
		/// </summary>
		public Color BorderColor { get; set; }

		public AppearanceOptions Options { get; } = new AppearanceOptions();

		/// <summary>
		/// The font text is drawn with; null keeps the control's own font.
		/// </summary>
		public Font Font { get; set; }

		/// <summary>
		/// The font text is drawn with: Font, else the default font.
		/// </summary>
		public Font GetFont()
		{
			return Font ?? SystemFonts.DefaultFont;
		}

		/// <summary>
		/// A brush of the fore colour (the window text colour when empty).
		/// </summary>
		public Brush GetForeBrush(DevExpress.Utils.Drawing.GraphicsCache cache)
		{
			return new SolidBrush(foreColor.IsEmpty ? SystemColors.WindowText : foreColor);
		}

		private void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// The image shown beside the text (a label shows it).
		/// </summary>
		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				Options.UseImage = value != null;
				if (Changed != null)
					Changed(this, EventArgs.Empty);
			}
		}

		private Image image;
	}
}
