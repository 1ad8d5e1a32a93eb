// Replaces DevExpress.XtraGrid.Views.Base.CellToolTipInfo (DevExpress, which cannot be had here):
// the cell a grid's tool tip is for.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public class CellToolTipInfo
	{
		public CellToolTipInfo(int rowHandle, GridColumn column)
		{
			RowHandle = rowHandle;
			Column = column;
		}

		public int RowHandle { get; private set; }

		public GridColumn Column { get; private set; }
	}
}
