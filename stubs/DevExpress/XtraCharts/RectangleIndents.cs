// Replaces DevExpress.XtraCharts.RectangleIndents (DevExpress, which cannot be had here): the four indents (padding, margins, inner indents) of a chart part, in pixels.
namespace DevExpress.XtraCharts
{
	public class RectangleIndents
	{
		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }

		/// <summary>
		/// The common value of the four indents, -1 when they differ; setting it sets all four.
		/// </summary>
		public int All
		{
			get { return Left == Top && Top == Right && Right == Bottom ? Left : -1; }
			set { Left = Top = Right = Bottom = value; }
		}
	}
}
