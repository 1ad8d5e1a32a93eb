using System;
using System.Drawing;
using System.Globalization;
using System.Xml.Linq;

namespace Devart.Shell.Common
{
	/// <summary>
	/// Turns the vector images the shell keeps as XAML text into bitmaps. Only the root element is
	/// read: its Width and Height give the natural size, and its Background, when it is a colour,
	/// fills the image; everything else is left transparent.
	/// </summary>
	public static class XamlImage
	{
		private const int DefaultSize = 16;

		public static Image Load(string xaml)
		{
			return Load(xaml, false);
		}

		/// <summary>
		/// Draws the image at its natural size; with scaleToScreen the size follows the screen's
		/// DPI (96 DPI is 1:1).
		/// </summary>
		public static Image Load(string xaml, bool scaleToScreen)
		{
			XElement root = Parse(xaml);
			return Load(xaml, ReadSize(root, "Width"), ReadSize(root, "Height"), scaleToScreen);
		}

		public static Image Load(string xaml, int width, int height)
		{
			return Load(xaml, width, height, false);
		}

		public static Image Load(string xaml, int width, int height, bool scaleToScreen)
		{
			double scale = scaleToScreen ? GetScreenScale() : 1.0;
			return Load(xaml, width, height, scale, scale);
		}

		public static Image Load(string xaml, int width, int height, double dpiScaleX, double dpiScaleY)
		{
			XElement root = Parse(xaml);
			Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Round(width * dpiScaleX)), Math.Max(1, (int)Math.Round(height * dpiScaleY)));
			Color? background = ReadColor(root, "Background");
			if (background.HasValue)
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(background.Value);
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Makes the image readable on the given background: every colour of the XAML whose
		/// brightness is on the background's side (both dark or both light) gets its brightness
		/// inverted; with keepAlpha the colours keep their transparency.
		/// </summary>
		public static string AdjustColors(string xaml, Color background, bool keepAlpha)
		{
			if (string.IsNullOrEmpty(xaml))
			{
				return xaml;
			}
			bool darkBackground = background.GetBrightness() < 0.5f;
			return System.Text.RegularExpressions.Regex.Replace(xaml, "#([0-9A-Fa-f]{8}|[0-9A-Fa-f]{6})\\b", match =>
			{
				string hex = match.Groups[1].Value;
				int argb = int.Parse(hex.Length == 6 ? "FF" + hex : hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				Color color = Color.FromArgb(argb);
				if ((color.GetBrightness() < 0.5f) != darkBackground)
				{
					return match.Value;
				}
				Color inverted = Color.FromArgb(keepAlpha ? color.A : 255, 255 - color.R, 255 - color.G, 255 - color.B);
				return "#" + inverted.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
			});
		}

		private static XElement Parse(string xaml)
		{
			if (string.IsNullOrEmpty(xaml))
			{
				throw new ArgumentException("The image has no XAML text.", "xaml");
			}
			return XElement.Parse(xaml);
		}

		private static int ReadSize(XElement root, string name)
		{
			XAttribute attribute = root.Attribute(name);
			double value;
			if (attribute != null && double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= 1)
			{
				return (int)Math.Round(value);
			}
			return DefaultSize;
		}

		/// <summary>
		/// Reads "#RRGGBB", "#AARRGGBB" or a colour name; anything else (a brush element, a
		/// binding) gives no colour.
		/// </summary>
		private static Color? ReadColor(XElement root, string name)
		{
			XAttribute attribute = root.Attribute(name);
			if (attribute == null)
			{
				return null;
			}
			string text = attribute.Value.Trim();
			uint argb;
			if (text.StartsWith("#") && (text.Length == 7 || text.Length == 9) && uint.TryParse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
			{
				return Color.FromArgb((int)(text.Length == 7 ? 0xFF000000 | argb : argb));
			}
			Color color = Color.FromName(text);
			return color.IsKnownColor ? color : (Color?)null;
		}

		/// <summary>
		/// The screen's DPI over 96; 1 where there is no screen (Mono without an X display).
		/// </summary>
		private static double GetScreenScale()
		{
			try
			{
				using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
				{
					return graphics.DpiX / 96.0;
				}
			}
			catch (NotSupportedException)
			{
				return 1.0;
			}
		}
	}
}
