namespace Devart.Diagram
{
	/// <summary>
	/// A straight line between the centres of the two elements.
	/// </summary>
	public class StraightRouteAlgorithm : RouteAlgorithm
	{
		public override PointD[] Route(LinkModel link)
		{
			return new[] { Center(link.OutModel), Center(link.InModel) };
		}
	}
}
