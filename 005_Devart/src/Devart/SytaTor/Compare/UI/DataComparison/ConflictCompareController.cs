using System;
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Columns;

namespace Devart.SytaTor.Compare.UI.DataComparison
{
	/// <summary>
	/// Shows the rows of a table pair in a results control: a State column, then for each
	/// compared column its source value and its target value; the grid columns are set up by
	/// UpdateGridColumnSettings.
	/// </summary>
	public class ConflictCompareController
	{
		private readonly BaseCompareGridControl gridControl;
		private readonly BaseCompareGridView gridView;

		public ConflictCompareController(DataComparisonResultsControl resultsControl, BaseCompareGridControl gridControl, BaseCompareGridView gridView)
		{
			ResultsControl = resultsControl;
			this.gridControl = gridControl;
			this.gridView = gridView;
		}

		protected DataComparisonResultsControl ResultsControl { get; private set; }

		/// <summary>
		/// The rows shown (for the view and its tests).
		/// </summary>
		public DataTable Rows { get; private set; }

		/// <summary>
		/// Shows the rows of the pair (none for null).
		/// </summary>
		public void ShowRows(DataComparisonObject pair, System.Collections.Generic.IEnumerable<DataComparisonRow> rows)
		{
			DataTable table = new DataTable("Rows");
			table.Columns.Add("State", typeof(string));
			DataComparisonRow[] pairRows = pair != null ? rows.ToArray() : new DataComparisonRow[0];
			int columnCount = pair != null ? pair.Columns.Count : 0;
			for (int i = 0; i < columnCount; i++)
			{
				Type type = ValueType(pairRows, i);
				table.Columns.Add("Source." + pair.Columns[i], type);
				table.Columns.Add("Target." + pair.Columns[i], type);
			}
			foreach (DataComparisonRow row in pairRows)
			{
				object[] values = new object[1 + columnCount * 2];
				values[0] = row.State.ToString();
				for (int i = 0; i < columnCount; i++)
				{
					values[1 + i * 2] = row.SourceValues != null ? row.SourceValues[i] : DBNull.Value;
					values[2 + i * 2] = row.TargetValues != null ? row.TargetValues[i] : DBNull.Value;
				}
				table.Rows.Add(values);
			}
			gridView.Columns.Clear();
			for (int i = 0; i < table.Columns.Count; i++)
			{
				DataColumn dataColumn = table.Columns[i];
				GridColumn column = new GridColumn { FieldName = dataColumn.ColumnName, Caption = dataColumn.ColumnName, VisibleIndex = i };
				gridView.Columns.Add(column);
				UpdateGridColumnSettings(column);
			}
			Rows = table;
			gridControl.DataSource = table;
		}

		/// <summary>
		/// Sets up a column of the grid: its values are read only.
		/// </summary>
		protected virtual void UpdateGridColumnSettings(GridColumn column)
		{
			column.OptionsColumn.AllowEdit = false;
		}

		/// <summary>
		/// The type of the column's values (the first value that is there), object when none is.
		/// </summary>
		private static Type ValueType(DataComparisonRow[] rows, int index)
		{
			foreach (DataComparisonRow row in rows)
			{
				object value = row.SourceValues != null ? row.SourceValues[index] : row.TargetValues[index];
				if (value != null && !(value is DBNull))
				{
					return value.GetType();
				}
			}
			return typeof(object);
		}
	}
}
