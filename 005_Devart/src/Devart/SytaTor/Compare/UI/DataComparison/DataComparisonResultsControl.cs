using System.Windows.Forms;

namespace Devart.SytaTor.Compare.UI.DataComparison
{
	/// <summary>
	/// The rows of a table pair of a data comparison: a grid with each row's state and the values
	/// of both sides (filled by a ConflictCompareController).
	/// </summary>
	public class DataComparisonResultsControl : UserControl
	{
		private readonly BaseCompareGridControl gridControl;
		private readonly BaseCompareGridView gridView;

		public DataComparisonResultsControl()
		{
			gridView = new BaseCompareGridView();
			gridControl = new BaseCompareGridControl { Name = "gridRows", Dock = DockStyle.Fill, MainView = gridView };
			Name = "resultsControl";
			Controls.Add(gridControl);
		}

		public BaseCompareGridControl GridControl
		{
			get { return gridControl; }
		}

		public BaseCompareGridView GridView
		{
			get { return gridView; }
		}
	}
}
