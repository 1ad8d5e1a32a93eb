/*
 * Stores a rectangle as left, top, width and height, with Right and Bottom derived from them. It
 * can't be changed from outside after construction. Contains includes all four edges. Union
 * returns the smallest rectangle covering two rectangles.
 */
namespace Devart.Diagram
{
	/// <summary>
	/// A rectangle in the diagram's logical space.
	/// </summary>
	public struct RectangleD
	{
		public RectangleD(double left, double top, double width, double height)
		{
			Left = left;
			Top = top;
			Width = width;
			Height = height;
		}

		public double Left { get; private set; }

		public double Top { get; private set; }

		public double Width { get; private set; }

		public double Height { get; private set; }

		public double Right
		{
			get { return Left + Width; }
		}

		public double Bottom
		{
			get { return Top + Height; }
		}

		public bool Contains(PointD point)
		{
			// Edges count as inside, so a zero-size rectangle contains its own corner point.
			return point.XValue >= Left && point.XValue <= Right && point.YValue >= Top && point.YValue <= Bottom;
		}

		/// <summary>
		/// The smallest rectangle holding both.
		/// </summary>
		public static RectangleD Union(RectangleD a, RectangleD b)
		{
			double left = System.Math.Min(a.Left, b.Left);
			double top = System.Math.Min(a.Top, b.Top);
			// (0,0,10,10) and (5,5,10,10) give (0,0,15,15).
			return new RectangleD(left, top, System.Math.Max(a.Right, b.Right) - left, System.Math.Max(a.Bottom, b.Bottom) - top);
		}
	}
}
