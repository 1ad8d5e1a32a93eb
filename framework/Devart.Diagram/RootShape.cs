namespace Devart.Diagram
{
	/// <summary>
	/// The diagram's background; the pointer is over it when over no element.
	/// </summary>
	public class RootShape : Shape
	{
		public override void Draw(ICanvas canvas)
		{
			canvas.FillRectangle(Color, Bounds);
		}

		public override bool HitTest(PointD point)
		{
			return true;
		}
	}
}
