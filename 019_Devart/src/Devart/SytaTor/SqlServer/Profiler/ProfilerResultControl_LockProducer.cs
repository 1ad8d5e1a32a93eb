using System.Windows.Forms;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The mouse producer of a plan diagram, which is read-only: a press selects, a drag with the
	/// left button pans the view (the LockListener follows it), and nothing is ever moved.
	/// </summary>
	internal class ProfilerResultControl_LockProducer : Producer
	{
		private LockListener listener;

		public ProfilerResultControl_LockProducer(ControllerService controllerService)
			: base(controllerService)
		{
		}

		public override bool OnMouseDown(DiagramMouseEventArgs e)
		{
			ControllerService.SelectionService.Select(e.Controller);
			if (e.Button == MouseButtons.Left)
			{
				listener = new LockListener(e.X, e.Y);
				ControllerService.ViewService.DrawService.InteractionListener = listener;
			}
			return true;
		}

		public override bool OnMouseMove(DiagramMouseEventArgs e)
		{
			if (listener == null)
				return true;
			ControllerService.InteractionService.ViewPortService.Scroll(listener.X - e.X, listener.Y - e.Y);
			listener.X = e.X;
			listener.Y = e.Y;
			return true;
		}

		public override bool OnMouseUp(DiagramMouseEventArgs e)
		{
			listener = null;
			ControllerService.ViewService.DrawService.InteractionListener = null;
			return true;
		}

		/// <summary>
		/// Follows a drag: the last pointer position.
		/// </summary>
		internal class LockListener
		{
			public LockListener(int x, int y)
			{
				X = x;
				Y = y;
			}

			public int X { get; set; }

			public int Y { get; set; }
		}
	}
}
