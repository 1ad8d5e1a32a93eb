namespace Devart.Diagram
{
	/// <summary>
	/// The diagram's layout helpers: the router of the links.
	/// </summary>
	public class LayoutService
	{
		private readonly Router router = new Router();

		public Router Router
		{
			get { return router; }
		}
	}
}
