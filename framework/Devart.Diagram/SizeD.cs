namespace Devart.Diagram
{
	/// <summary>
	/// A size in the diagram's logical space.
	/// </summary>
	public struct SizeD
	{
		private readonly double width;
		private readonly double height;

		public SizeD(double width, double height)
		{
			this.width = width;
			this.height = height;
		}

		public double WidthValue
		{
			get { return width; }
		}

		public double HeightValue
		{
			get { return height; }
		}

		public bool IsEmpty
		{
			get { return width <= 0 && height <= 0; }
		}
	}
}
