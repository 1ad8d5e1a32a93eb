// Replaces DevExpress.XtraCharts.AxisBase (DevExpress, which cannot be had here): an axis of an XY diagram: its range, grid lines and direction.
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public abstract class AxisBase
	{
		private readonly WholeRange wholeRange = new WholeRange();
		private readonly GridLines gridLines = new GridLines();

		protected AxisBase()
		{
			Visibility = DefaultBoolean.Default;
		}

		public WholeRange WholeRange
		{
			get { return wholeRange; }
		}

		public GridLines GridLines
		{
			get { return gridLines; }
		}

		public DefaultBoolean Visibility { get; set; }

		/// <summary>
		/// Draws the values from the far end: on the X axis the largest argument is at the left.
		/// </summary>
		public bool Reverse { get; set; }
	}
}
