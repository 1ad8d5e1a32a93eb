/*
 * Draws onto a GDI+ Graphics in device pixels from logical coordinates, mapping each point by
 * subtracting the origin and multiplying by the scale. Every drawing call converts its geometry
 * first, then creates and disposes its own pen, brush, font or string format. The constructor
 * turns on antialiasing on the Graphics it is given, which changes that object for the rest of the
 * paint. MeasureText works at the font's own size without scaling, so its results are in logical
 * rather than device units.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Devart.Diagram
{
	/// <summary>
	/// A canvas over GDI+: logical coordinates are moved by the view's location and scaled.
	/// </summary>
	public class GdiCanvas : ICanvas
	{
		private readonly Graphics graphics;
		private readonly PointD origin;
		private readonly float scale;

		public GdiCanvas(Graphics graphics, PointD origin, float scale)
		{
			this.graphics = graphics;
			this.origin = origin;
			this.scale = scale;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public PointF ToDevice(PointD point)
		{
			// With origin (100,50) and scale 2, the point (120,55) maps to (40,10).
			return new PointF((float)((point.XValue - origin.XValue) * scale), (float)((point.YValue - origin.YValue) * scale));
		}

		public RectangleF ToDevice(RectangleD rectangle)
		{
			PointF location = ToDevice(new PointD(rectangle.Left, rectangle.Top));
			// Only the top-left corner is shifted by the origin. Width and height are only scaled.
			return new RectangleF(location, new SizeF((float)(rectangle.Width * scale), (float)(rectangle.Height * scale)));
		}

		public void FillRectangle(Color color, RectangleD rectangle)
		{
			// Empty or fully transparent colours draw nothing.
			if (color.IsEmpty || color.A == 0)
				return;
			using (Brush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, ToDevice(rectangle));
		}

		public void DrawRectangle(Color color, float width, RectangleD rectangle)
		{
			RectangleF r = ToDevice(rectangle);
			// The pen width grows with zoom, and unlike DrawLines it has no one-pixel minimum.
			using (Pen pen = new Pen(color, width * scale))
				graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
		}

		public void DrawLines(Color color, float width, PointD[] points)
		{
			// Fewer than two points draws nothing, because a line needs at least two.
			if (points.Length < 2)
				return;
			PointF[] devicePoints = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++)
				devicePoints[i] = ToDevice(points[i]);
			// The line is kept at least one pixel wide at any zoom. The arrow cap sits on the last
			// point.
			using (Pen pen = new Pen(color, System.Math.Max(1f, width * scale)))
			{
				pen.CustomEndCap = new AdjustableArrowCap(3, 3);
				graphics.DrawLines(pen, devicePoints);
			}
		}

		public void DrawText(string text, Font font, Color color, RectangleD rectangle, StringAlignment alignment)
		{
			if (string.IsNullOrEmpty(text))
				return;
			// The font is rebuilt at the scaled size, at least 1. Text that overflows the
			// rectangle is cut off with an ellipsis.
			using (Font scaled = new Font(font.FontFamily, System.Math.Max(1f, font.Size * scale), font.Style))
			using (Brush brush = new SolidBrush(color))
			using (StringFormat format = new StringFormat { Alignment = alignment, LineAlignment = StringAlignment.Near, Trimming = StringTrimming.EllipsisCharacter })
				graphics.DrawString(text, scaled, brush, ToDevice(rectangle), format);
		}

		public void DrawImage(Image image, RectangleD rectangle)
		{
			if (image != null)
				graphics.DrawImage(image, ToDevice(rectangle));
		}

		public SizeD MeasureText(string text, Font font)
		{
			// A null text is measured as the empty string.
			SizeF size = graphics.MeasureString(text ?? string.Empty, font);
			return new SizeD(size.Width, size.Height);
		}
	}
}
