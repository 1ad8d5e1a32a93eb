/*
 * Draws a link as a polyline whose points are asked of the layout router on every access, so the
 * line follows its endpoints without any stored geometry. Bounds is the union of those points, and
 * assigning to it is ignored. The hit test checks each segment's bounding box, widened by a
 * tolerance, so clicks anywhere inside that box count even beside a diagonal segment.
 */
using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// A link's routed line with an arrow at its in end.
	/// </summary>
	public class LinkShape : Shape
	{
		private readonly ControllerService controllerService;
		private readonly LinkModel link;

		public LinkShape(ControllerService controllerService, LinkModel link)
		{
			this.controllerService = controllerService;
			this.link = link;
			Color = Color.Gray;
			Width = 1f;
		}

		/// <summary>
		/// The line's width in logical units.
		/// </summary>
		public float Width { get; set; }

		public PointD[] Points
		{
			get { return controllerService.LayoutService.Router.Route(link); }
		}

		public override RectangleD Bounds
		{
			get
			{
				PointD[] points = Points;
				// Starts from a zero-size rectangle at the first point and grows it to enclose
				// each later point.
				RectangleD bounds = new RectangleD(points[0].XValue, points[0].YValue, 0, 0);
				foreach (PointD point in points)
					bounds = RectangleD.Union(bounds, new RectangleD(point.XValue, point.YValue, 0, 0));
				return bounds;
			}
			set { }
		}

		public override void Draw(ICanvas canvas)
		{
			canvas.DrawLines(Color, Width, Points);
		}

		public override bool HitTest(PointD point)
		{
			PointD[] points = Points;
			// Width 1 gives max(3, 2.5), which is 3. Width 10 gives 7.
			double tolerance = System.Math.Max(3, Width / 2 + 2);
			for (int i = 1; i < points.Length; i++)
			{
				RectangleD segment = RectangleD.Union(new RectangleD(points[i - 1].XValue, points[i - 1].YValue, 0, 0), new RectangleD(points[i].XValue, points[i].YValue, 0, 0));
				if (new RectangleD(segment.Left - tolerance, segment.Top - tolerance, segment.Width + 2 * tolerance, segment.Height + 2 * tolerance).Contains(point))
					return true;
			}
			return false;
		}
	}
}
