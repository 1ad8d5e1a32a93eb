/*
 * Shows a 120-pixel overview of the whole work area in the diagram control's lower right corner.
 * On attach it adds a hidden panel and listens to the control's Paint, and on detach it undoes
 * both and disposes the panel. Each paint of the control decides whether the panel shows and
 * places it 4 pixels from the corner. The panel draws the work area scaled to fit and frames the
 * part the view shows. A click on the panel centres the view on the matching logical point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Diagram.Overview
{
	/// <summary>
	/// A small overview of the whole diagram in the lower right corner of its control, with the shown
	/// part framed; it shows only while the diagram does not fit the view.
	/// </summary>
	public class AutoHideableOverviewAddIn : AddIn
	{
		private const int OverviewSize = 120;
		private OverviewPanel panel;

		protected override void OnAttach()
		{
			panel = new OverviewPanel(this) { Size = new Size(OverviewSize, OverviewSize), Visible = false };
			DiagramControl control = Diagram.ViewService.DrawService.DiagramControl;
			control.Controls.Add(panel);
			control.Paint += DiagramControl_Paint;
		}

		protected override void OnDetach()
		{
			DiagramControl control = Diagram.ViewService.DrawService.DiagramControl;
			control.Paint -= DiagramControl_Paint;
			control.Controls.Remove(panel);
			panel.Dispose();
			panel = null;
		}

		private void DiagramControl_Paint(object sender, PaintEventArgs e)
		{
			DiagramControl control = (DiagramControl)sender;
			ViewPort viewPort = Diagram.ControllerService.InteractionService.ViewPortService.ViewPort;
			RectangleD area = Diagram.ControllerService.RootController == null ? new RectangleD() : Diagram.ControllerService.RootController.WorkArea;
			// A work area 1000 wide at view scale 0.5 is 500 pixels wide, which fits a control 600
			// wide.
			bool fits = area.Width * viewPort.Scale <= control.Width && area.Height * viewPort.Scale <= control.Height;
			// Shown only when the area does not fit, has some width, and the control is more than
			// 240 pixels in both directions.
			bool visible = !fits && area.Width > 0 && control.Width > 2 * OverviewSize && control.Height > 2 * OverviewSize;
			panel.Location = new Point(control.Width - OverviewSize - 4, control.Height - OverviewSize - 4);
			// Visible is set only on a real change, so a repaint doesn't reapply it every time.
			if (panel.Visible != visible)
				panel.Visible = visible;
			if (visible)
				panel.Invalidate();
		}

		private class OverviewPanel : Control
		{
			private readonly AutoHideableOverviewAddIn owner;

			public OverviewPanel(AutoHideableOverviewAddIn owner)
			{
				this.owner = owner;
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Diagram diagram = owner.Diagram;
				if (diagram == null || diagram.ControllerService.RootController == null)
					return;
				e.Graphics.Clear(diagram.ViewService.Palette.BackColor);
				RectangleD area = diagram.ControllerService.RootController.WorkArea;
				// A panel of 120 over an area of 1200 by 600 gives min(0.1, 0.2), which is 0.1.
				// Math.Max keeps a zero-size area from dividing by zero.
				float scale = (float)Math.Min(Width / Math.Max(1, area.Width), Height / Math.Max(1, area.Height));
				diagram.Draw(new GdiCanvas(e.Graphics, new PointD(area.Left, area.Top), scale), false);
				ViewPort viewPort = diagram.ControllerService.InteractionService.ViewPortService.ViewPort;
				Control view = diagram.ViewService.DrawService.DiagramControl;
				// The frame starts at the view location relative to the area and is as large as
				// the control in logical units. An 800-pixel control at scale 2 covers 400 units,
				// which is 40 pixels at scale 0.1.
				RectangleF frame = new RectangleF(
					(float)((viewPort.Location.XValue - area.Left) * scale), (float)((viewPort.Location.YValue - area.Top) * scale),
					view.Width / viewPort.Scale * scale, view.Height / viewPort.Scale * scale);
				using (Pen pen = new Pen(Color.SteelBlue))
				{
					e.Graphics.DrawRectangle(pen, frame.X, frame.Y, frame.Width, frame.Height);
					e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				Diagram diagram = owner.Diagram;
				RectangleD area = diagram.ControllerService.RootController.WorkArea;
				float scale = (float)Math.Min(Width / Math.Max(1, area.Width), Height / Math.Max(1, area.Height));
				ViewPortService service = diagram.ControllerService.InteractionService.ViewPortService;
				Control view = diagram.ViewService.DrawService.DiagramControl;
				// A click at X 60 at scale 0.1 is logical 600 from the area's left. Subtracting
				// half of 400 visible units gives a location of 400, which centres the view on
				// that point.
				service.SetLocation(new PointD(area.Left + e.X / scale - view.Width / service.ViewPort.Scale / 2, area.Top + e.Y / scale - view.Height / service.ViewPort.Scale / 2));
			}
		}
	}
}
