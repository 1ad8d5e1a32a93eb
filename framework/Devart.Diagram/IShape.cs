namespace Devart.Diagram
{
	/// <summary>
	/// Something drawn on the diagram.
	/// </summary>
	public interface IShape
	{
		/// <summary>
		/// The shape's rectangle in the diagram's logical space.
		/// </summary>
		RectangleD Bounds { get; }

		void Draw(ICanvas canvas);

		bool HitTest(PointD point);
	}
}
