namespace Devart.Diagram
{
	/// <summary>
	/// The part of the diagram shown: the logical point at the view's top left and the scale.
	/// </summary>
	public class ViewPort
	{
		public ViewPort()
		{
			Scale = 1.0f;
		}

		public float Scale { get; internal set; }

		public PointD Location { get; internal set; }
	}
}
