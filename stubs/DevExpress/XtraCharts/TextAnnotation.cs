// Replaces DevExpress.XtraCharts.TextAnnotation (DevExpress, which cannot be had here): a text box ChartControl draws over the diagram at its ShapePosition.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
	public class TextAnnotation
	{
		private string text;

		public TextAnnotation()
		{
			ShapePosition = new FreePosition();
			Visible = true;
			Font = Control.DefaultFont;
		}

		public string Name { get; set; }

		public AnnotationConnectorStyle ConnectorStyle { get; set; }

		public ShapeKind ShapeKind { get; set; }

		public AnnotationShapePosition ShapePosition { get; set; }

		public bool Visible { get; set; }

		public Font Font { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// The width of the box the text needs, in pixels.
		/// </summary>
		public int Width
		{
			get { return Measure().Width; }
		}

		public int Height
		{
			get { return Measure().Height; }
		}

		internal Size Measure()
		{
			Size size = TextRenderer.MeasureText(text ?? string.Empty, Font);
			return new Size(size.Width + 12, size.Height + 8);
		}
	}
}
