// Replaces DevExpress.Utils.Drawing.GraphicsCache (DevExpress, which cannot be had here): the
// Graphics of a paint event with the text measuring and drawing the callers use.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
	public class GraphicsCache
	{
		public GraphicsCache(Graphics graphics)
		{
			Graphics = graphics;
		}

		public Graphics Graphics { get; private set; }

		/// <summary>
		/// The size of the text laid out in at most maxWidth pixels.
		/// </summary>
		public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth)
		{
			return Graphics.MeasureString(text, font, maxWidth, format);
		}

		public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
		{
			Graphics.DrawString(text, font, brush, bounds, format);
		}
	}
}
