using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Windows.Forms.Data
{
	/// <summary>
	/// Applies the text of a <see cref="FilterEdit"/> to a grid view.
	/// </summary>
	public static class FilterControlUtils
	{
		/// <summary>
		/// Shows only the rows with a searched cell containing the filter text and reports the
		/// counts back to the filter box. With expandGroups the groups are shown expanded.
		/// </summary>
		public static void ApplyGridFilter(GridView view, ApplyFilterEventArgs e, bool expandGroups)
		{
			if (view == null || e == null)
			{
				return;
			}
			view.FindFilterText = e.FilterValue;
			if (expandGroups)
			{
				view.ExpandAllGroups();
			}
			e.TotalCount = view.RowCount;
			e.FilteredCount = view.DataRowCount;
		}
	}
}
