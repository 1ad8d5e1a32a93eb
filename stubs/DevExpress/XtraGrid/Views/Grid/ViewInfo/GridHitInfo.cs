// Replaces DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo (DevExpress, which cannot be had
// here): what is under a point of a grid view: the row (a row handle) and the column.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		internal GridHitInfo(int rowHandle, GridColumn column)
		{
			RowHandle = rowHandle;
			Column = column;
		}

		public int RowHandle { get; private set; }

		public GridColumn Column { get; private set; }

		public bool InRow
		{
			get { return RowHandle != GridControl.InvalidRowHandle; }
		}
	}
}
