// Replaces DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs (DevExpress, which cannot be had
// here): asks the handler to compare two values of a column whose SortMode is Custom.
using System;

using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(GridColumn column, object value1, object value2)
		{
			Column = column;
			Value1 = value1;
			Value2 = value2;
		}

		public GridColumn Column { get; private set; }

		public object Value1 { get; private set; }

		public object Value2 { get; private set; }

		public int Result { get; set; }

		public bool Handled { get; set; }
	}
}
