// Replaces DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs (DevExpress, which cannot be had
// here): a cell about to be drawn, with its view info.
using System;

using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, object cell)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			Cell = cell;
		}

		public int RowHandle { get; private set; }

		public GridColumn Column { get; private set; }

		public object CellValue { get; private set; }

		public object Cell { get; private set; }

		public bool Handled { get; set; }

		/// <summary>
		/// The text the cell shows; a handler may set another.
		/// </summary>
		public string DisplayText { get; set; }

		/// <summary>
		/// The cell's look: the back and fore colour a handler sets are the cell's.
		/// </summary>
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
	}
}
