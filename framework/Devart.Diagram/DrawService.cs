using System;

namespace Devart.Diagram
{
	/// <summary>
	/// The drawing side of the diagram: its control and the mouse events on it.
	/// </summary>
	public class DrawService
	{
		public DrawService(Diagram diagram)
		{
			DiagramControl = new DiagramControl(diagram);
		}

		public DiagramControl DiagramControl { get; private set; }

		/// <summary>
		/// The object that currently follows the mouse (the active producer's listener), or null.
		/// </summary>
		public object InteractionListener { get; set; }

		public event EventHandler<DiagramMouseEventArgs> MouseMove;

		public event EventHandler<DiagramMouseEventArgs> MouseUp;

		public void Invalidate()
		{
			if (!DiagramControl.IsDisposed)
				DiagramControl.Invalidate();
		}

		internal void RaiseMouseMove(DiagramMouseEventArgs e)
		{
			MouseMove?.Invoke(DiagramControl, e);
		}

		internal void RaiseMouseUp(DiagramMouseEventArgs e)
		{
			MouseUp?.Invoke(DiagramControl, e);
		}
	}
}
