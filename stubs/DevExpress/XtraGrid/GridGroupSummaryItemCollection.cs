// Replaces DevExpress.XtraGrid.GridGroupSummaryItemCollection (DevExpress, which cannot be had here).
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid
{
	public class GridGroupSummaryItemCollection : Collection<GridSummaryItem>
	{
		public void AddRange(GridSummaryItem[] items)
		{
			foreach (GridSummaryItem item in items)
				Add(item);
		}
	}
}
