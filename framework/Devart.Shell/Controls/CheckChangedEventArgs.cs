using System;
using DevExpress.XtraGrid.Columns;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The row and check column whose check box a click changed.
	/// </summary>
	public class CheckChangedEventArgs : EventArgs
	{
		public CheckChangedEventArgs(int rowHandle, GridColumn column, bool isChecked)
		{
			RowHandle = rowHandle;
			Column = column;
			Checked = isChecked;
		}

		public int RowHandle { get; private set; }

		/// <summary>
		/// The row whose check box changed (RowHandle).
		/// </summary>
		public int RowIndex
		{
			get { return RowHandle; }
		}

		public GridColumn Column { get; private set; }

		public bool Checked { get; private set; }
	}
}
