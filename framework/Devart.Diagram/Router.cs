using System;

namespace Devart.Diagram
{
	/// <summary>
	/// Routes the links with the active algorithm (straight lines until one is activated).
	/// </summary>
	public class Router
	{
		private RouteAlgorithm algorithm = new StraightRouteAlgorithm();

		public RouteAlgorithm ActiveAlgorithm
		{
			get { return algorithm; }
		}

		public void ActivateRouteAlgorithm<T>() where T : RouteAlgorithm, new()
		{
			algorithm = new T();
		}

		public PointD[] Route(LinkModel link)
		{
			if (link.InModel == null || link.OutModel == null)
				throw new InvalidOperationException("The link has no ends.");
			return algorithm.Route(link);
		}
	}
}
