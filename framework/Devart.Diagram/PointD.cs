/*
 * Stores an immutable pair of doubles for a logical point. ToString always uses the invariant
 * culture with a ";" separator, so (1.5, 2) prints as "1.5;2".
 */
using System.Globalization;

namespace Devart.Diagram
{
	/// <summary>
	/// A point of the diagram's logical space.
	/// </summary>
	public struct PointD
	{
		private readonly double x;
		private readonly double y;

		public PointD(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		public double XValue
		{
			get { return x; }
		}

		public double YValue
		{
			get { return y; }
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0};{1}", x, y);
		}
	}
}
