// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsFind (DevExpress, which cannot be had here): the
// find panel settings; FindFilterColumns names the columns (";"-separated, "*" for all) that
// FindFilterText searches.
namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsFind
	{
		public bool AllowFindPanel { get; set; }

		public string FindFilterColumns { get; set; } = "*";
	}
}
