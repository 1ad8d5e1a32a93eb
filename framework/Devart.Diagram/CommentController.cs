namespace Devart.Diagram
{
	/// <summary>
	/// Draws a comment as its text on its colour.
	/// </summary>
	public class CommentController : Controller
	{
		public CommentController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}

		public CommentModel CommentModel
		{
			get { return (CommentModel)Model; }
		}
	}
}
