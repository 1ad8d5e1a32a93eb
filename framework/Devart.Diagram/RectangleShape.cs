using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// A box at its model's place: fill, border, an optional image at the top and the text below it.
	/// </summary>
	public class RectangleShape : Shape
	{
		private readonly IModel model;

		public RectangleShape(IModel model)
		{
			this.model = model;
			Color = Color.White;
			BorderColor = Color.Gray;
		}

		public override RectangleD Bounds
		{
			get { return new RectangleD(model.Location.XValue, model.Location.YValue, model.Size.WidthValue, model.Size.HeightValue); }
			set { }
		}

		public override void Draw(ICanvas canvas)
		{
			RectangleD bounds = Bounds;
			canvas.FillRectangle(Color, bounds);
			if (!BorderColor.IsEmpty)
				canvas.DrawRectangle(BorderColor, 1f, bounds);
			double top = bounds.Top + 2;
			if (Image != null)
			{
				double side = System.Math.Min(32, bounds.Width - 4);
				canvas.DrawImage(Image, new RectangleD(bounds.Left + (bounds.Width - side) / 2, top, side, side));
				top += side + 2;
			}
			canvas.DrawText(Text, Font, ForeColor, new RectangleD(bounds.Left + 2, top, bounds.Width - 4, bounds.Bottom - top), StringAlignment.Center);
		}
	}
}
