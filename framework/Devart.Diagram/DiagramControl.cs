/*
 * Hosts a diagram on screen. It converts control pixels to logical points and hit-tests
 * controllers from the topmost down, then passes each mouse event to the active producer first.
 * When the producer doesn't consume a press, the press selects the element under the cursor, and a
 * left press on the background starts panning, which continues on each move until any button is
 * released. Painting clears to the back colour and draws the diagram through a GdiCanvas at the
 * view port's location and scale. The wheel zooms or scrolls. Optional scroll bars set the view
 * port location directly from their values.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Diagram
{
	/// <summary>
	/// The window a diagram is drawn in: it paints the controllers' shapes through a GdiCanvas, selects
	/// the element clicked, pans by dragging the background and zooms with the wheel.
	/// </summary>
	public class DiagramControl : Control
	{
		private readonly Diagram diagram;
		private IScrollBar hScrollBar;
		private IScrollBar vScrollBar;
		/// <summary>
		/// Holds the controller last seen under the cursor, so OnMouseEnter fires once when the
		/// cursor enters a new one.
		/// </summary>
		private Controller hovered;
		/// <summary>
		/// Holds the control point of the last pan step. It is set only by a left press on the
		/// background and cleared on any mouse up.
		/// </summary>
		private Point? panStart;

		public DiagramControl(Diagram diagram)
		{
			this.diagram = diagram;
			// Selectable lets Focus take effect so key events arrive. Double buffering and redraw
			// on resize avoid partial repaints.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
		}

		public Diagram Diagram
		{
			get { return diagram; }
		}

		/// <summary>
		/// Uses the scroll bars given; null for both shows none (the view is then moved through the view port).
		/// </summary>
		public void SetScrollBars(IScrollBar horizontal, IScrollBar vertical)
		{
			// The old bars are unsubscribed and removed first, so passing the same bars again
			// doesn't attach the handler twice.
			foreach (IScrollBar old in new[] { hScrollBar, vScrollBar })
			{
				if (old != null)
				{
					old.Scroll -= ScrollBar_Scroll;
					Controls.Remove(old.Control);
				}
			}
			hScrollBar = horizontal;
			vScrollBar = vertical;
			if (hScrollBar != null)
			{
				hScrollBar.Control.Dock = DockStyle.Bottom;
				hScrollBar.Scroll += ScrollBar_Scroll;
				Controls.Add(hScrollBar.Control);
			}
			if (vScrollBar != null)
			{
				vScrollBar.Control.Dock = DockStyle.Right;
				vScrollBar.Scroll += ScrollBar_Scroll;
				Controls.Add(vScrollBar.Control);
			}
		}

		/// <summary>
		/// The logical point under a point of the control.
		/// </summary>
		public PointD ToLogical(Point point)
		{
			ViewPort viewPort = diagram.ControllerService.InteractionService.ViewPortService.ViewPort;
			// The control point is divided by the scale and shifted by the view location. With
			// location (100,50) and scale 2, point (40,10) maps to (120,55).
			return new PointD(viewPort.Location.XValue + point.X / viewPort.Scale, viewPort.Location.YValue + point.Y / viewPort.Scale);
		}

		/// <summary>
		/// The topmost element controller under the logical point, or null over the background.
		/// </summary>
		public Controller HitTest(PointD point)
		{
			RootController root = diagram.ControllerService.RootController;
			if (root == null)
				return null;
			// The drawing order is reversed, so the shape drawn last, which is the one on top,
			// wins the hit test.
			return Diagram.GetDrawingOrder(root).Reverse().FirstOrDefault(c => c.Shape != null && c.Shape.HitTest(point));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ViewPort viewPort = diagram.ControllerService.InteractionService.ViewPortService.ViewPort;
			RootController root = diagram.ControllerService.RootController;
			// Uses the root back layer's colour unless there is no root or the colour is empty, in
			// which case the palette's back colour is used.
			e.Graphics.Clear(root == null ? diagram.ViewService.Palette.BackColor : root.BackLayer.Color.IsEmpty ? diagram.ViewService.Palette.BackColor : root.BackLayer.Color);
			diagram.Draw(new GdiCanvas(e.Graphics, viewPort.Location, viewPort.Scale), true);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			DiagramMouseEventArgs args = CreateArgs(e);
			Producer producer = diagram.ControllerService.InteractionService.ProducerService.ActiveProducer;
			// A producer that consumes the press stops both selection and panning.
			if (producer != null && producer.OnMouseDown(args))
				return;
			// A click on the background selects null, and the selection then falls back to the
			// root.
			diagram.ControllerService.SelectionService.Select(args.Controller);
			if (e.Button == MouseButtons.Left && args.Controller == null)
				panStart = e.Location;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			DiagramMouseEventArgs args = CreateArgs(e);
			Producer producer = diagram.ControllerService.InteractionService.ProducerService.ActiveProducer;
			if (producer == null || !producer.OnMouseMove(args))
			{
				if (panStart.HasValue)
				{
					// Moving the mouse 10 pixels right scrolls by -10, so the content follows the
					// cursor. Resetting panStart makes each step relative to the last one.
					diagram.ControllerService.InteractionService.ViewPortService.Scroll(panStart.Value.X - e.X, panStart.Value.Y - e.Y);
					panStart = e.Location;
				}
			}
			// Moving onto the background also updates hovered, to null, so re-entering the same
			// element raises OnMouseEnter again.
			if (args.Controller != hovered)
			{
				hovered = args.Controller;
				if (hovered != null)
					hovered.OnMouseEnter();
			}
			diagram.ViewService.DrawService.RaiseMouseMove(args);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Panning ends on any button release, before the producer sees the event.
			panStart = null;
			DiagramMouseEventArgs args = CreateArgs(e);
			Producer producer = diagram.ControllerService.InteractionService.ProducerService.ActiveProducer;
			if (producer != null)
				producer.OnMouseUp(args);
			diagram.ViewService.DrawService.RaiseMouseUp(args);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hovered = null;
			base.OnMouseLeave(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			ViewPortService viewPort = diagram.ControllerService.InteractionService.ViewPortService;
			// With the WheelScale option on or Ctrl held, each notch zooms by 1.1 in or out.
			// Otherwise a delta of 120 scrolls by -60.
			if (diagram.ViewService.Options.ViewOptions.WheelScale || (ModifierKeys & Keys.Control) == Keys.Control)
				viewPort.SetScale(e.Delta > 0 ? viewPort.ViewPort.Scale * 1.1f : viewPort.ViewPort.Scale / 1.1f);
			else
				viewPort.Scroll(0, -e.Delta / 2.0);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			diagram.ControllerService.InteractionService.KeyboardHandler.OnKeyDown(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Arrow keys are marked as input keys so they reach OnKeyDown instead of moving focus
			// to another control.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		private DiagramMouseEventArgs CreateArgs(MouseEventArgs e)
		{
			PointD point = ToLogical(e.Location);
			Controller controller = HitTest(point);
			// Over the background, the shape is the root's back layer, or null when there is no
			// root.
			IShape shape = controller == null ? (IShape)diagram.ControllerService.RootController?.BackLayer : controller.Shape;
			return new DiagramMouseEventArgs(e, shape, controller, point);
		}

		private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			ViewPortService viewPort = diagram.ControllerService.InteractionService.ViewPortService;
			PointD location = viewPort.ViewPort.Location;
			// The sender tells which axis moved. The bar value is used directly as the logical
			// coordinate for that axis.
			if (hScrollBar != null && sender == hScrollBar.Control)
				viewPort.SetLocation(new PointD(e.NewValue, location.YValue));
			else
				viewPort.SetLocation(new PointD(location.XValue, e.NewValue));
		}
	}
}
