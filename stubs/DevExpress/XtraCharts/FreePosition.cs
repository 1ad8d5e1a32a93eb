// Replaces DevExpress.XtraCharts.FreePosition (DevExpress, which cannot be had here): an annotation placed by its indents from the chart's top left corner.
namespace DevExpress.XtraCharts
{
	public class FreePosition : AnnotationShapePosition
	{
		private readonly RectangleIndents innerIndents = new RectangleIndents();

		public RectangleIndents InnerIndents
		{
			get { return innerIndents; }
		}
	}
}
