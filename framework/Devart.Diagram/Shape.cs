using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// Base of the shapes: a rectangle with colours, a text and an image.
	/// </summary>
	public abstract class Shape : IShape
	{
		protected Shape()
		{
			Font = SystemFonts.DefaultFont;
			ForeColor = Color.Black;
		}

		public virtual RectangleD Bounds { get; set; }

		public Color Color { get; set; }

		public Color BorderColor { get; set; }

		public Color ForeColor { get; set; }

		public Font Font { get; set; }

		public string Text { get; set; }

		public Image Image { get; set; }

		public abstract void Draw(ICanvas canvas);

		public virtual bool HitTest(PointD point)
		{
			return Bounds.Contains(point);
		}
	}
}
