// Replaces DevExpress.Utils.Behaviors.Common.DisabledCellBehavior (DevExpress, which cannot be had
// here): cells its ProcessingCell handlers call disabled are shown greyed and cannot be edited.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Utils.Behaviors.Common
{
	public class DisabledCellBehavior : Behavior
	{
		private GridControl grid;

		public event EventHandler<ProcessCellEventArgs> ProcessingCell;

		protected override void OnAttach()
		{
			grid = View.GridControl;
			if (grid == null)
				return;
			grid.CellBeginEdit += Grid_CellBeginEdit;
			grid.CellFormatting += Grid_CellFormatting;
		}

		protected override void OnDetach()
		{
			if (grid == null)
				return;
			grid.CellBeginEdit -= Grid_CellBeginEdit;
			grid.CellFormatting -= Grid_CellFormatting;
			grid = null;
		}

		/// <summary>
		/// True when a handler disables the cell of the grid row and column.
		/// </summary>
		public bool IsDisabled(int rowIndex, int columnIndex)
		{
			EventHandler<ProcessCellEventArgs> handler = ProcessingCell;
			if (handler == null || grid == null || rowIndex < 0 || columnIndex < 0)
				return false;
			ProcessCellEventArgs e = new ProcessCellEventArgs(View.GetDataSourceRowIndex(rowIndex), grid.Columns[columnIndex].Tag as GridColumn);
			handler(this, e);
			return e.Disabled;
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (IsDisabled(e.RowIndex, e.ColumnIndex))
				e.Cancel = true;
		}

		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (IsDisabled(e.RowIndex, e.ColumnIndex))
			{
				e.CellStyle.ForeColor = SystemColors.GrayText;
				e.CellStyle.BackColor = SystemColors.Control;
			}
		}
	}
}
