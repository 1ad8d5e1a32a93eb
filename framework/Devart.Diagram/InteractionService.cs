namespace Devart.Diagram
{
	/// <summary>
	/// The user's side of the diagram: actions, mouse producer, keyboard handler and view port.
	/// </summary>
	public class InteractionService
	{
		public InteractionService(ControllerService controllerService)
		{
			ActionService = new ActionService(controllerService);
			ProducerService = new ProducerService();
			ViewPortService = new ViewPortService(controllerService);
			KeyboardHandler = new DefaultKeyboardHandler(controllerService);
		}

		public ActionService ActionService { get; private set; }

		public ProducerService ProducerService { get; private set; }

		public ViewPortService ViewPortService { get; private set; }

		public KeyboardHandler KeyboardHandler { get; private set; }

		public void RegisterKeyboardHandler(KeyboardHandler handler)
		{
			KeyboardHandler = handler;
		}
	}
}
