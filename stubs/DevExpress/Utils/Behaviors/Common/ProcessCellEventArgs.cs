// Replaces DevExpress.Utils.Behaviors.Common.ProcessCellEventArgs (DevExpress, which cannot be had
// here): asks whether a cell (row RecordId of the data source, column Column) is disabled.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Utils.Behaviors.Common
{
	public class ProcessCellEventArgs : EventArgs
	{
		public ProcessCellEventArgs(int recordId, GridColumn column)
		{
			RecordId = recordId;
			Column = column;
		}

		public int RecordId { get; private set; }

		public GridColumn Column { get; private set; }

		public bool Disabled { get; set; }
	}
}
