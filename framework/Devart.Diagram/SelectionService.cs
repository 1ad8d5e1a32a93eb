/*
 * Tracks one selected controller. Reading it falls back to the root controller when nothing is
 * selected or when the selected controller is no longer known to the controller service.
 */
namespace Devart.Diagram
{
	/// <summary>
	/// The selected element: the one last clicked, else the root.
	/// </summary>
	public class SelectionService
	{
		private readonly ControllerService controllerService;
		private Controller primarySelection;

		public SelectionService(ControllerService controllerService)
		{
			this.controllerService = controllerService;
		}

		public Controller PrimarySelection
		{
			get
			{
				if (primarySelection == null || !controllerService.Contains(primarySelection))
					return controllerService.RootController;
				return primarySelection;
			}
		}

		public void Select(Controller controller)
		{
			// A controller that can't be selected clears the selection instead. Invalidate asks
			// the controller service to redraw the change.
			primarySelection = controller != null && controller.CanSelect() ? controller : null;
			controllerService.Invalidate();
		}
	}
}
