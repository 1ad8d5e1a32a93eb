using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A grid view whose rows have a check box (the rows' Checked member): the checked rows are the
	/// ones a command works on.
	/// </summary>
	public class CheckColumnGridView : CustomGridView
	{
		/// <summary>
		/// The name of the rows' member the check boxes show.
		/// </summary>
		public const string CheckFieldName = "Checked";

		private readonly List<GridColumn> checkColumns = new List<GridColumn>();

		public CheckColumnGridView()
		{
			BestFitMaxRowCount = 0;
		}

		public CheckColumnGridView(GridControl grid)
			: base(grid)
		{
			BestFitMaxRowCount = 0;
		}

		/// <summary>
		/// The designer's multi-check setting of the view; the stand-in grid keeps it and selects rows
		/// as a grid with MultiSelect does.
		/// </summary>
		public bool SimulateMultiCheck { get; set; }

		/// <summary>
		/// Raised after a click on the header of a check column set the check of every row.
		/// </summary>
		public event EventHandler<GroupCheckToggledEventArgs> GroupCheckToggled;

		/// <summary>
		/// Makes the column a check column: a click on its header checks every row, or unchecks
		/// every row when all are checked.
		/// </summary>
		public void AddCheckColumn(GridColumn column)
		{
			if (column != null && !checkColumns.Contains(column))
			{
				checkColumns.Add(column);
				AttachHeaderClick();
				UpdateCheckStates(column);
			}
		}

		/// <summary>
		/// Shows in the header of the check column whether all its rows, some or none are checked.
		/// </summary>
		public void UpdateCheckStates(GridColumn column)
		{
			DataGridViewColumn gridColumn = FindGridColumn(column);
			if (gridColumn == null)
			{
				return;
			}
			CheckState state = GetColumnState(column);
			string mark = state == CheckState.Checked ? "[x] " : state == CheckState.Indeterminate ? "[-] " : "[ ] ";
			gridColumn.HeaderText = mark + (column.OptionsColumn.ShowCaption ? column.Caption : string.Empty);
		}

		private CheckState GetColumnState(GridColumn column)
		{
			int checkedCount = 0;
			for (int handle = 0; handle < RowCount; handle++)
			{
				if (IsChecked(GetRowCellValue(handle, column)))
				{
					checkedCount++;
				}
			}
			return checkedCount == 0 ? CheckState.Unchecked : checkedCount == RowCount ? CheckState.Checked : CheckState.Indeterminate;
		}

		private static bool IsChecked(object value)
		{
			return value is CheckState ? (CheckState)value == CheckState.Checked : true.Equals(value);
		}

		private DataGridViewColumn FindGridColumn(GridColumn column)
		{
			if (GridControl == null)
			{
				return null;
			}
			foreach (DataGridViewColumn gridColumn in GridControl.Columns)
			{
				if (gridColumn.Tag == column)
				{
					return gridColumn;
				}
			}
			return null;
		}

		private GridControl headerClickGrid;

		private void AttachHeaderClick()
		{
			if (GridControl == null || headerClickGrid == GridControl)
			{
				return;
			}
			headerClickGrid = GridControl;
			headerClickGrid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
		}

		private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			GridColumn column = e.ColumnIndex >= 0 ? headerClickGrid.Columns[e.ColumnIndex].Tag as GridColumn : null;
			if (column == null || !checkColumns.Contains(column) || !column.OptionsColumn.AllowEdit)
			{
				return;
			}
			BeforeGroupCheckToggle?.Invoke(this, new GroupCheckToggledEventArgs(column));
			bool check = GetColumnState(column) != CheckState.Checked;
			for (int handle = 0; handle < RowCount; handle++)
			{
				object value = GetRowCellValue(handle, column);
				SetRowCellValue(handle, column, value is CheckState ? (object)(check ? CheckState.Checked : CheckState.Unchecked) : check);
			}
			UpdateCheckStates(column);
			EventHandler<GroupCheckToggledEventArgs> handler = GroupCheckToggled;
			if (handler != null)
			{
				handler(this, new GroupCheckToggledEventArgs(column));
			}
		}

		/// <summary>
		/// The images the column headers and cell editors show.
		/// </summary>
		public ImageList Images { get; set; }

		/// <summary>
		/// The rows BestFitColumns measures; -1 (or 0) for all.
		/// </summary>
		public int BestFitMaxRowCount { get; set; }

		/// <summary>
		/// Shows the rows of the list, a column per browsable member.
		/// </summary>
		public void SetDataSource(IList rows)
		{
			GridControl.DataSource = rows;
			PopulateColumns();
		}

		/// <summary>
		/// The rows whose check box is set, in row order.
		/// </summary>
		public IList<object> GetCheckedRows()
		{
			var rows = new List<object>();
			for (int handle = 0; handle < RowCount; handle++)
			{
				if (true.Equals(GetRowCellValue(handle, CheckFieldName)))
				{
					rows.Add(GetRow(handle));
				}
			}
			return rows;
		}
	
		/// <summary>
		/// Raised before a click on the header of a check column sets the check of every row.
		/// </summary>
		public event EventHandler<GroupCheckToggledEventArgs> BeforeGroupCheckToggle;

		private EventHandler<CheckChangedEventArgs> checkChanged;

		/// <summary>
		/// Raised when the check box of one row of a check column changed.
		/// </summary>
		public event EventHandler<CheckChangedEventArgs> CheckChanged
		{
			add
			{
				if (checkChanged == null)
					CellValueChanged += OnCheckCellValueChanged;
				checkChanged += value;
			}
			remove
			{
				checkChanged -= value;
				if (checkChanged == null)
					CellValueChanged -= OnCheckCellValueChanged;
			}
		}

		private void OnCheckCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (e.Column != null && checkColumns.Contains(e.Column))
			{
				UpdateCheckStates(e.Column);
				checkChanged?.Invoke(this, new CheckChangedEventArgs(e.RowHandle, e.Column, IsChecked(e.Value)));
			}
		}

		/// <summary>
		/// Sets the check box of the row in the column, as a bool or a CheckState like the value
		/// the row holds.
		/// </summary>
		public void SetCellCheckState(GridColumn column, int rowHandle, CheckState state)
		{
			if (column == null || !IsValidRowHandle(rowHandle))
			{
				return;
			}
			object value = GetRowCellValue(rowHandle, column);
			SetRowCellValue(rowHandle, column, value is CheckState ? (object)state : state == CheckState.Checked);
			UpdateCheckStates(column);
		}

		/// <summary>
		/// Shows anew in the header of every check column whether all, some or none of its rows
		/// are checked.
		/// </summary>
		public void UpdateAllCheckStates()
		{
			foreach (GridColumn column in checkColumns)
			{
				UpdateCheckStates(column);
			}
		}
}
}
