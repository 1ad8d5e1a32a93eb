using System;
using System.Collections.Generic;
using System.Drawing;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The visual style of the GUI host (the skins themselves are not part of the sources): a skin
	/// colour named like a system or known colour gives that colour; the skin's unnamed colours
	/// (instance_*) each get a colour of their own from a fixed set, so that they stay apart as the
	/// skin's colours do.
	/// </summary>
	internal sealed class VisualStyleService : IVisualStyleService
	{
		private static readonly Dictionary<SkinColors, Color> NamedColors = new Dictionary<SkinColors, Color>
		{
			{ SkinColors.Common, SystemColors.Control },
			{ SkinColors.Text, SystemColors.ControlText },
			{ SkinColors.TextDisabled, SystemColors.GrayText },
			{ SkinColors.BorderShadow, SystemColors.ControlDark },
			{ SkinColors.WindowBackground, SystemColors.Window },
			{ SkinColors.WindowText, SystemColors.WindowText },
			{ SkinColors.WindowWhite, Color.White },
			{ SkinColors.WebText, SystemColors.HotTrack },
			{ SkinColors.PanelText, SystemColors.ControlText },
			{ SkinColors.FocusBorderColor, SystemColors.Highlight }
		};

		private static readonly Color[] UnnamedColors = { Color.SteelBlue, Color.SeaGreen, Color.DarkOrange, Color.Firebrick, Color.MediumPurple, Color.Teal };

		/// <summary>
		/// Whether the window background is dark (the host follows the system colours).
		/// </summary>
		public bool IsDark
		{
			get { return SystemColors.Window.GetBrightness() < 0.5f; }
		}

		public Color GetColor(SkinColors color)
		{
			Color result;
			if (NamedColors.TryGetValue(color, out result))
			{
				return result;
			}
			string name = color.ToString();
			foreach (System.Reflection.PropertyInfo property in typeof(SystemColors).GetProperties())
			{
				if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					return (Color)property.GetValue(null, null);
				}
			}
			Color known = Color.FromName(name);
			if (known.IsKnownColor)
			{
				return known;
			}
			return UnnamedColors[Math.Abs((int)color) % UnnamedColors.Length];
		}
	
		/// <summary>
		/// The colours are the system's, which the user cannot change here, so this is never
		/// raised.
		/// </summary>
		public event EventHandler StyleChanged;
}
}
