namespace Devart.Diagram
{
	/// <summary>
	/// Works out the points of a link's line.
	/// </summary>
	public abstract class RouteAlgorithm
	{
		/// <summary>
		/// The points from the link's out element to its in element (at least two).
		/// </summary>
		public abstract PointD[] Route(LinkModel link);

		protected static PointD Center(IModel model)
		{
			return new PointD(model.Location.XValue + model.Size.WidthValue / 2, model.Location.YValue + model.Size.HeightValue / 2);
		}
	}
}
