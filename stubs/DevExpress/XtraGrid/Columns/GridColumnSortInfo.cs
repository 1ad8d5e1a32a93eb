// Replaces DevExpress.XtraGrid.Columns.GridColumnSortInfo (DevExpress, which cannot be had here).
using DevExpress.Data;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; private set; }

		public ColumnSortOrder SortOrder { get; private set; }
	}
}
