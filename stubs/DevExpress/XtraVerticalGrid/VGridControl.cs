// Replaces DevExpress.XtraVerticalGrid.VGridControl (DevExpress, which cannot be had here): a grid
// turned on its side. Each row shows one member of the data source (its caption at the left) and
// each record is a column; a category row is a caption line above the rows nested under it.
// Setting DataSource makes one editor row per data column; the grid is redrawn when the rows change,
// or once at EndDataUpdate.
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
	public class VGridControl : DataGridView
	{
		private readonly VGridRows rows = new VGridRows();
		private readonly VGridOptionsBehavior optionsBehavior = new VGridOptionsBehavior();
		private readonly VGridAppearanceCollection appearance = new VGridAppearanceCollection();
		private object dataSource;
		private int updateCount;
		private int rowHeaderWidth = 100;
		private int recordWidth = 100;

		public VGridControl()
		{
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			ReadOnly = true;
			ColumnHeadersVisible = false;
			RowHeadersVisible = false;
			rows.Changed += delegate { Redraw(); };
		}

		public new object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				rows.Clear();
				DataTable table = value as DataTable;
				if (table != null)
				{
					foreach (DataColumn column in table.Columns)
					{
						EditorRow row = new EditorRow();
						row.Properties.FieldName = column.ColumnName;
						row.Properties.Caption = column.Caption;
						rows.Add(row);
					}
				}
				Redraw();
			}
		}

		public new VGridRows Rows
		{
			get { return rows; }
		}

		/// <summary>
		/// The number of records (rows of the data source).
		/// </summary>
		public int RecordCount
		{
			get
			{
				DataTable table = dataSource as DataTable;
				return table != null ? table.Rows.Count : 0;
			}
		}

		public int RecordMinWidth { get; set; } = 30;

		public int RecordWidth
		{
			get { return recordWidth; }
			set { recordWidth = value; Redraw(); }
		}

		public int RowHeaderWidth
		{
			get { return rowHeaderWidth; }
			set { rowHeaderWidth = value; Redraw(); }
		}

		public LayoutViewStyle LayoutStyle { get; set; }

		public TreeButtonStyle TreeButtonStyle { get; set; }

		public VGridOptionsBehavior OptionsBehavior
		{
			get { return optionsBehavior; }
		}

		public VGridAppearanceCollection Appearance
		{
			get { return appearance; }
		}

		public void BeginDataUpdate()
		{
			updateCount++;
		}

		public void EndDataUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			Redraw();
		}

		public void BestFit()
		{
			if (updateCount == 0 && base.Columns.Count > 0)
				AutoResizeColumn(0);
		}

		/// <summary>
		/// The caption of a row, then the value each record has in the row's member.
		/// </summary>
		private void Redraw()
		{
			if (updateCount > 0)
				return;
			base.Rows.Clear();
			base.Columns.Clear();
			DataTable table = dataSource as DataTable;
			int records = RecordCount;
			base.Columns.Add("Caption", string.Empty);
			base.Columns[0].Width = Math.Max(rowHeaderWidth, 20);
			for (int record = 0; record < records; record++)
			{
				base.Columns.Add("Record" + record, string.Empty);
				base.Columns[record + 1].Width = Math.Max(recordWidth, 20);
			}
			AddRows(rows, table, records, 0);
		}

		private void AddRows(VGridRows list, DataTable table, int records, int level)
		{
			foreach (BaseRow row in list)
			{
				object[] cells = new object[records + 1];
				cells[0] = new string(' ', level * 2) + (row.Properties.Caption ?? row.Properties.FieldName);
				if (table != null && !string.IsNullOrEmpty(row.Properties.FieldName) && table.Columns.Contains(row.Properties.FieldName))
				{
					for (int record = 0; record < records; record++)
						cells[record + 1] = table.Rows[record][row.Properties.FieldName];
				}
				base.Rows.Add(cells);
				AddRows(row.ChildRows, table, records, level + 1);
			}
		}
	}
}
