// Replaces DevExpress.XtraCharts.Legend (DevExpress, which cannot be had here): the list of series names ChartControl draws in a top corner.
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public class Legend
	{
		private readonly RectangularBorder border = new RectangularBorder();

		public Legend()
		{
			AlignmentHorizontal = LegendAlignmentHorizontal.RightOutside;
			Direction = LegendDirection.TopToBottom;
			Visibility = DefaultBoolean.Default;
		}

		public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }

		public LegendDirection Direction { get; set; }

		/// <summary>
		/// DevExpress lets the user hide a series with a check box beside its name; here a box is
		/// drawn beside each name.
		/// </summary>
		public bool UseCheckBoxes { get; set; }

		public RectangularBorder Border
		{
			get { return border; }
		}

		public DefaultBoolean Visibility { get; set; }
	}
}
