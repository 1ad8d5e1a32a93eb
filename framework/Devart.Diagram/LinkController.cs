namespace Devart.Diagram
{
	/// <summary>
	/// Draws a link as a routed line from its out element to its in element.
	/// </summary>
	public class LinkController : Controller
	{
		public LinkController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}

		public LinkModel LinkModel
		{
			get { return (LinkModel)Model; }
		}
	}
}
