/*
 * Provides a tooltip title item with an optional text colour, and a painter that draws its text
 * with TextRenderer, aligned as its appearance requests. Setting Bounds updates both the item and
 * its text bounds, so the text occupies the whole item area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.ViewInfo;

using Devart.Shell;

namespace IjIu
{
	internal class DiagramToolTipTitleItem : ToolTipTitleItem, IObjectWithBounds
	{
		public DiagramToolTipTitleItem(string text)
		{
			// Text must be non-empty, and the single-argument constructor is also used by
			// CreateInstance.
			if (string.IsNullOrEmpty(text))
				throw new ArgumentException("text");
			this.Text = text;
		}

		public DiagramToolTipTitleItem(string text, string foreColor) : this(text)
		{
			// A value starting with "SkinColors" is read as that prefix, one separator character,
			// then a SkinColors member name, resolved through the visual style. If that name does
			// not parse, the colour is left unchanged. Any other value is taken as a named Color.
			if (!string.IsNullOrEmpty(foreColor))
			{
				var prefix = "SkinColors";
				if (foreColor.StartsWith(prefix, StringComparison.Ordinal))
				{
					var subStr = foreColor.Substring(prefix.Length + 1);
					SkinColors value;
					if (Enum.TryParse(subStr, out value))
					{
						this.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(value);
					}
				}
				else
				{
					this.Appearance.ForeColor = Color.FromName(foreColor);
				}
			}
		}

		public Rectangle Bounds
		{
			get { return ViewInfo.Bounds; }
			set
			{
				ViewInfo.Bounds = value;
				ViewInfo.TextBounds = value;
			}
		}

		protected override BaseToolTipItem CreateInstance()
		{
			// The new instance is built from the text alone; no foreColor value is passed.
			return new DiagramToolTipTitleItem(base.Text);
		}

		protected override ObjectPainter CreatePainter()
		{
			return new MyToolTipTitleItemPainter();
		}
	}

	/// <summary>
	/// Implements a custom measurable tooltip item painter,
	/// by overriding the <see cref="ToolTipItemPainter.DrawText"/> method.
	/// </summary>
	internal class MyToolTipTitleItemPainter : ToolTipItemPainter
	{
		/// <summary>
		/// Draws tooltip item text.
		/// </summary>
		/// <param name="e">A <see cref="DevExpress.Utils.ViewInfo.ToolTipItemInfoArgs"/> 
		/// object, which is used to provide information required for appropriate item drawing.</param>
		public override void DrawText(ToolTipItemInfoArgs e)
		{
			const TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.NoPadding;
			var viewInfo = (ToolTipTitleItemViewInfo)e.ViewInfo;
			var formatFlags = flags;
			// Center and Far map to centred and right-aligned text; any other alignment keeps the
			// default left alignment.
			if (viewInfo.PaintAppearance.HAlignment == HorzAlignment.Center)
			{
				formatFlags |= TextFormatFlags.HorizontalCenter;
			}
			else if (viewInfo.PaintAppearance.HAlignment == HorzAlignment.Far)
			{
				formatFlags |= TextFormatFlags.Right;
			}

			TextRenderer.DrawText(e.Graphics, viewInfo.Text, viewInfo.PaintAppearance.Font, viewInfo.TextBounds,
			 viewInfo.PaintAppearance.GetForeColor(), formatFlags);
		}
	}
}
