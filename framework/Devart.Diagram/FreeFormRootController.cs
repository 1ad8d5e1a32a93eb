namespace Devart.Diagram
{
	/// <summary>
	/// A root whose elements sit where their models say (no automatic layout).
	/// </summary>
	public class FreeFormRootController : RootController
	{
		public FreeFormRootController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}
	}
}
