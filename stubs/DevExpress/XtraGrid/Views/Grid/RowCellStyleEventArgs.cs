// Replaces DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs (DevExpress, which cannot be had
// here): lets the handler change the appearance of one cell before it is shown.
using System;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class RowCellStyleEventArgs : EventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			Appearance = appearance;
		}

		public int RowHandle { get; private set; }

		public GridColumn Column { get; private set; }

		public object CellValue { get; private set; }

		public AppearanceObject Appearance { get; private set; }
	}
}
