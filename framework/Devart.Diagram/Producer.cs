using System.Windows.Forms;

namespace Devart.Diagram
{
	/// <summary>
	/// Decides what a mouse gesture on the diagram does; the active producer gets the diagram's
	/// mouse events first and may swallow them.
	/// </summary>
	public abstract class Producer
	{
		protected Producer(ControllerService controllerService)
		{
			ControllerService = controllerService;
		}

		public ControllerService ControllerService { get; private set; }

		/// <summary>
		/// True when the producer handled the press (the diagram then does nothing more with it).
		/// </summary>
		public virtual bool OnMouseDown(DiagramMouseEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseMove(DiagramMouseEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseUp(DiagramMouseEventArgs e)
		{
			return false;
		}
	}
}
