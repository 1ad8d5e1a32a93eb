/*
 * Label that draws its caption plus a horizontal rule through its vertical middle, filling its
 * parent. With Near the rule runs right of the text; with Far it runs left of it; with Center no
 * rule is drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Devart.Windows.Forms
{
	/// <summary>
	/// A caption followed by a horizontal line that heads a group of controls.
	/// </summary>
	public class DSeparator : Label
	{
		private readonly HorzAlignment alignment;

		public DSeparator(string text, HorzAlignment alignment)
		{
			this.alignment = alignment;
			Text = text;
			AutoSize = false;
			// Four pixels taller than one line of text.
			Height = Font.Height + 4;
			Dock = DockStyle.Fill;
			TextAlign = alignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
			int y = Height / 2;
			// Example with Width 200 and text 60 wide: Near draws from 64 to 200, Far draws from 0
			// to 136.
			int start = alignment == HorzAlignment.Center || alignment == HorzAlignment.Far ? 0 : textSize.Width + 4;
			int end = alignment == HorzAlignment.Far ? Width - textSize.Width - 4 : Width;
			if (alignment == HorzAlignment.Center)
			{
				return;
			}
			e.Graphics.DrawLine(SystemPens.ControlDark, start, y, end, y);
		}
	}
}
