/*
 * Handles mouse-enter interaction for diagram operations; the override only forwards to the base
 * handler and adds no behavior of its own.
 */
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	public class OperationMouseEnterInteractionHandler : Devart.Diagram.InteractionHandler
	{
		public OperationMouseEnterInteractionHandler(Devart.Diagram.Controller controller, ControllerService controllerService)
			: base(controller, controllerService)
		{
		}

		protected override void OnMouseEnter(InteractionEventArgs eventArgs)
		{
			base.OnMouseEnter(eventArgs);
		}
	}
}
