using System.Windows.Forms;

namespace Devart.Diagram
{
	/// <summary>
	/// A mouse event on the diagram: the shape under the pointer (the root shape over the background)
	/// and the logical point.
	/// </summary>
	public class DiagramMouseEventArgs : MouseEventArgs
	{
		public DiagramMouseEventArgs(MouseEventArgs e, IShape shape, Controller controller, PointD point)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			Shape = shape;
			Controller = controller;
			Point = point;
		}

		public IShape Shape { get; private set; }

		public Controller Controller { get; private set; }

		public PointD Point { get; private set; }
	}
}
