// Replaces DevExpress.XtraCharts.ChartControl (DevExpress, which cannot be had here): a Control that
// draws its series into an XY diagram (bars, or filled areas), with a legend of the series names
// and its visible text annotations.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public class ChartControl : Control, ISupportInitialize
	{
		private static readonly Color[] DefaultColors =
		{
			Color.FromArgb(91, 155, 213), Color.FromArgb(237, 125, 49), Color.FromArgb(165, 165, 165),
			Color.FromArgb(255, 192, 0), Color.FromArgb(68, 114, 196), Color.FromArgb(112, 173, 71)
		};

		private readonly RectangleIndents padding = new RectangleIndents { All = 4 };
		private readonly RectangularBorder borderOptions = new RectangularBorder();
		private readonly Legend legend = new Legend();
		private readonly AnnotationCollection annotations = new AnnotationCollection();
		private readonly SeriesCollection series;
		private readonly XYDiagram diagram = new XYDiagram();
		private readonly PaletteRepository paletteRepository = new PaletteRepository();
		private int initCount;

		public ChartControl()
		{
			series = new SeriesCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// The chart's indents around the diagram and legend (DevExpress's Padding is no struct).
		/// </summary>
		public new RectangleIndents Padding
		{
			get { return padding; }
		}

		public RectangularBorder BorderOptions
		{
			get { return borderOptions; }
		}

		public Legend Legend
		{
			get { return legend; }
		}

		public AnnotationCollection Annotations
		{
			get { return annotations; }
		}

		public SeriesCollection Series
		{
			get { return series; }
		}

		public Diagram Diagram
		{
			get { return diagram; }
		}

		public PaletteRepository PaletteRepository
		{
			get { return paletteRepository; }
		}

		public string PaletteName { get; set; }

		/// <summary>
		/// Changes between BeginInit and EndInit are drawn once, at EndInit.
		/// </summary>
		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
			{
				initCount--;
			}
			if (initCount == 0)
			{
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle bounds = new Rectangle(padding.Left, padding.Top, Width - padding.Left - padding.Right - 1, Height - padding.Top - padding.Bottom - 1);
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			if (borderOptions.IsVisible)
			{
				using (Pen pen = new Pen(borderOptions.Color))
				{
					graphics.DrawRectangle(pen, bounds);
				}
			}
			// The legend is always a single row of series names above the diagram, whatever its
			// vertical alignment. DevExpress by default places it outside the diagram on the
			// right, with one series per line.
			int legendHeight = legend.Visibility != DefaultBoolean.False && series.Count > 0 ? DrawLegend(graphics, bounds) : 0;
			Rectangle area = new Rectangle(
				bounds.Left + diagram.Margins.Left,
				bounds.Top + legendHeight + diagram.Margins.Top,
				bounds.Width - diagram.Margins.Left - diagram.Margins.Right,
				bounds.Height - legendHeight - diagram.Margins.Top - diagram.Margins.Bottom);
			if (area.Width > 0 && area.Height > 0)
			{
				DrawDiagram(graphics, area);
			}
			foreach (TextAnnotation annotation in annotations.Where(a => a.Visible && !string.IsNullOrEmpty(a.Text)))
			{
				DrawAnnotation(graphics, bounds, annotation);
			}
		}

		/// <summary>
		/// The colour of the series at the index: its view's own, else the palette's in turn.
		/// </summary>
		internal Color GetSeriesColor(int index)
		{
			Color color = series[index].View.Color;
			if (!color.IsEmpty)
			{
				return color;
			}
			Palette palette = paletteRepository[PaletteName];
			if (palette != null && palette.Count > 0)
			{
				return palette[index % palette.Count].Color;
			}
			return DefaultColors[index % DefaultColors.Length];
		}

		private int DrawLegend(Graphics graphics, Rectangle bounds)
		{
			int height = Font.Height + 4;
			int box = Font.Height - 4;
			List<int> widths = series.Select(s => TextRenderer.MeasureText(s.Name ?? string.Empty, Font).Width + box + 8).ToList();
			int total = widths.Sum();
			int x = legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left || legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside
				? bounds.Left
				: legend.AlignmentHorizontal == LegendAlignmentHorizontal.Center ? bounds.Left + (bounds.Width - total) / 2 : bounds.Right - total;
			for (int i = 0; i < series.Count; i++)
			{
				using (SolidBrush brush = new SolidBrush(GetSeriesColor(i)))
				{
					graphics.FillRectangle(brush, x, bounds.Top + 4, box, box);
				}
				TextRenderer.DrawText(graphics, series[i].Name ?? string.Empty, Font, new Point(x + box + 2, bounds.Top + 2), ForeColor);
				x += widths[i];
			}
			return height;
		}

		private void DrawDiagram(Graphics graphics, Rectangle area)
		{
			List<SeriesPoint> all = series.SelectMany(s => s.Points).ToList();
			double minX = all.Count > 0 ? all.Min(p => p.NumericalArgument) : 0d;
			double maxX = all.Count > 0 ? all.Max(p => p.NumericalArgument) : 1d;
			double minY, maxY;
			if (!diagram.AxisY.WholeRange.TryGetFixed(out minY, out maxY))
			{
				List<double> values = all.Where(p => p.Values.Length > 0).Select(p => p.Values[0]).ToList();
				minY = Math.Min(0d, values.Count > 0 ? values.Min() : 0d);
				maxY = Math.Max(minY, values.Count > 0 ? values.Max() : 0d);
				if (maxY <= minY)
				{
					maxY = minY + 1d;
				}
			}

			if (diagram.AxisY.GridLines.Visible && diagram.AxisY.Visibility != DefaultBoolean.False)
			{
				using (Pen pen = new Pen(Color.FromArgb(200, 200, 200)))
				{
					pen.DashStyle = diagram.AxisY.GridLines.LineStyle.DashStyle == DashStyle.Dot ? System.Drawing.Drawing2D.DashStyle.Dot : System.Drawing.Drawing2D.DashStyle.Solid;
					// The Y axis always gets four equal grid intervals, whatever the range.
					// DevExpress chooses the grid spacing from the range.
					for (int i = 0; i <= 4; i++)
					{
						int y = area.Bottom - area.Height * i / 4;
						graphics.DrawLine(pen, area.Left, y, area.Right, y);
					}
				}
			}
			if (diagram.DefaultPane.BorderVisible)
			{
				using (Pen pen = new Pen(Color.FromArgb(160, 160, 160)))
				{
					graphics.DrawRectangle(pen, area);
				}
			}

			// The slots assume arguments one apart. Arguments 0, 10 and 20 give 21 slots, so bars
			// of BarWidth 0.6 take 0.6 of one twenty-first of the width. DevExpress sizes bars
			// from the spacing of the arguments.
			int slots = Math.Max(1, (int)Math.Round(maxX - minX) + 1);
			double slot = area.Width / (double)slots;
			Func<double, double> mapX = x =>
			{
				double t = maxX > minX ? (x - minX) / (maxX - minX) : 0.5d;
				if (diagram.AxisX.Reverse)
				{
					t = 1d - t;
				}
				return area.Left + slot / 2d + t * (area.Width - slot);
			};
			Func<double, float> mapY = v => (float)(area.Bottom - (Math.Max(minY, Math.Min(maxY, v)) - minY) / (maxY - minY) * area.Height);

			for (int i = 0; i < series.Count; i++)
			{
				Series current = series[i];
				List<SeriesPoint> points = current.Points.Where(p => p.Values.Length > 0).OrderBy(p => mapX(p.NumericalArgument)).ToList();
				if (points.Count == 0)
				{
					continue;
				}
				Color color = GetSeriesColor(i);
				BarSeriesView bar = current.View as BarSeriesView;
				if (bar != null)
				{
					float width = (float)Math.Max(1d, slot * bar.BarWidth);
					using (SolidBrush brush = new SolidBrush(color))
					{
						foreach (SeriesPoint point in points)
						{
							float x = (float)mapX(point.NumericalArgument) - width / 2f;
							float top = mapY(point.Values[0]);
							float bottom = mapY(Math.Max(minY, 0d));
							graphics.FillRectangle(brush, x, Math.Min(top, bottom), width, Math.Max(1f, Math.Abs(bottom - top)));
						}
					}
					continue;
				}
				// Any view that is not a bar is drawn as a filled area, so line and point views
				// get a fill too. DevExpress draws each kind of view in its own way.
				AreaSeriesViewBase areaView = current.View as AreaSeriesViewBase;
				int alpha = 255 - (areaView != null ? areaView.Transparency : 0);
				List<PointF> outline = points.Select(p => new PointF((float)mapX(p.NumericalArgument), mapY(p.Values[0]))).ToList();
				float baseline = mapY(Math.Max(minY, 0d));
				List<PointF> polygon = new List<PointF>(outline);
				polygon.Add(new PointF(outline[outline.Count - 1].X, baseline));
				polygon.Add(new PointF(outline[0].X, baseline));
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), color)))
				using (Pen pen = new Pen(color))
				{
					if (polygon.Count >= 3)
					{
						graphics.FillPolygon(brush, polygon.ToArray());
					}
					if (outline.Count >= 2)
					{
						graphics.DrawLines(pen, outline.ToArray());
					}
				}
			}
		}

		private void DrawAnnotation(Graphics graphics, Rectangle bounds, TextAnnotation annotation)
		{
			// Placement comes only from a FreePosition's inner indents from the top-left of the
			// bounds, and any other shape position leaves the annotation in that corner.
			// DevExpress can also place it relative to its anchor point.
			Size size = annotation.Measure();
			FreePosition position = annotation.ShapePosition as FreePosition;
			int left = bounds.Left + (position != null ? position.InnerIndents.Left : 0);
			int top = bounds.Top + (position != null ? position.InnerIndents.Top : 0);
			Rectangle box = new Rectangle(left, top, size.Width, size.Height);
			using (SolidBrush back = new SolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor))
			using (Pen pen = new Pen(SystemColors.ControlDark))
			{
				graphics.FillRectangle(back, box);
				graphics.DrawRectangle(pen, box);
			}
			TextRenderer.DrawText(graphics, annotation.Text, annotation.Font, box, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
