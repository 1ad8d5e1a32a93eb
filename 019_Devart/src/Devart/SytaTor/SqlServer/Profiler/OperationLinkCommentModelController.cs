using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// A label of a plan link, kept at the middle of the link.
	/// </summary>
	internal class OperationLinkCommentModelController : LinkCommentController
	{
		public OperationLinkCommentModelController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}
	}
}
