using System.Windows.Forms;

namespace Devart.Diagram
{
	/// <summary>
	/// Handles the keys pressed in the diagram.
	/// </summary>
	public abstract class KeyboardHandler
	{
		protected KeyboardHandler(ControllerService controllerService)
		{
			ControllerService = controllerService;
		}

		public ControllerService ControllerService { get; private set; }

		public virtual void OnKeyDown(KeyEventArgs e)
		{
		}
	}
}
