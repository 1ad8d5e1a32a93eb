// Replaces DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection (DevExpress, which cannot be had
// here): the sorting of a view; each column added takes its sort order.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
	{
		public void AddRange(GridColumnSortInfo[] infos)
		{
			foreach (GridColumnSortInfo info in infos)
			{
				Add(info);
				if (info.Column != null)
					info.Column.SortOrder = info.SortOrder;
			}
		}
	}
}
