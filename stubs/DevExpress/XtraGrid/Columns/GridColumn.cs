// Replaces DevExpress.XtraGrid.Columns.GridColumn (DevExpress, which cannot be had here): a column of
// a grid view showing the data source member FieldName. As in DevExpress a column is shown only
// while Visible (VisibleIndex >= 0); each change is shown by the grid at once.
using System;
using System.ComponentModel;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn : Component
	{
		private readonly OptionsColumn optionsColumn = new OptionsColumn();
		private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
		private string fieldName = string.Empty;
		private string caption;
		private int visibleIndex = -1;
		private int width = 75;
		private RepositoryItem columnEdit;
		private DevExpress.Data.ColumnSortOrder sortOrder;
		private int groupIndex = -1;
		private readonly DevExpress.Utils.FormatInfo displayFormat = new DevExpress.Utils.FormatInfo();

		public GridColumn()
		{
			optionsColumn.Changed += delegate { OnChanged(); };
			displayFormat.Changed += delegate { OnChanged(); };
		}

		internal event EventHandler Changed;

		public string Name { get; set; }

		public string FieldName
		{
			get { return fieldName; }
			set { fieldName = value ?? string.Empty; OnChanged(); }
		}

		/// <summary>
		/// The header text; the field name when none is set.
		/// </summary>
		public string Caption
		{
			get { return string.IsNullOrEmpty(caption) ? fieldName : caption; }
			set { caption = value; OnChanged(); }
		}

		public bool Visible
		{
			get { return visibleIndex >= 0; }
			set
			{
				if (value == Visible)
					return;
				if (value)
					visibleIndex = View != null ? View.Columns.NextVisibleIndex() : 0;
				else
					visibleIndex = -1;
				OnChanged();
			}
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set { visibleIndex = value < 0 ? -1 : value; OnChanged(); }
		}

		public int Width
		{
			get { return width; }
			set { width = value; OnChanged(); }
		}

		public int MinWidth { get; set; }

		/// <summary>
		/// The look of the column's cells.
		/// </summary>
		public DevExpress.Utils.AppearanceObject AppearanceCell { get; } = new DevExpress.Utils.AppearanceObject();

		public int MaxWidth { get; set; }

		public string ToolTip { get; set; }

		public object Tag { get; set; }

		/// <summary>
		/// The editor of the column's cells (a check editor shows check boxes).
		/// </summary>
		public RepositoryItem ColumnEdit
		{
			get { return columnEdit; }
			set { columnEdit = value; OnChanged(); }
		}

		public OptionsColumn OptionsColumn
		{
			get { return optionsColumn; }
		}

		public OptionsColumnFilter OptionsFilter
		{
			get { return optionsFilter; }
		}

		/// <summary>
		/// The position of the column in its view's Columns.
		/// </summary>
		public int AbsoluteIndex
		{
			get { return View != null ? View.Columns.IndexOf(this) : -1; }
		}

		public GridView View { get; internal set; }

		/// <summary>
		/// The format the column's cells show their values with.
		/// </summary>
		public DevExpress.Utils.FormatInfo DisplayFormat
		{
			get { return displayFormat; }
		}

		/// <summary>
		/// The type of the data source member the column shows (object when it is not known).
		/// </summary>
		public Type ColumnType
		{
			get
			{
				GridControl grid = View != null ? View.GridControl : null;
				if (grid != null && grid.DataSource != null)
				{
					PropertyDescriptor property = View.GetRowProperties().Find(FieldName, false);
					if (property != null)
						return property.PropertyType;
				}
				return typeof(object);
			}
		}

		/// <summary>
		/// The index of the header image in the view's Images; -1 for none.
		/// </summary>
		public int ImageIndex { get; set; } = -1;

		public ColumnFilterMode FilterMode { get; set; }

		private ColumnFilterInfo filterInfo = ColumnFilterInfo.Empty;

		/// <summary>
		/// The column's filter condition; the view shows only the rows that pass it.
		/// </summary>
		public ColumnFilterInfo FilterInfo
		{
			get { return filterInfo; }
			set
			{
				filterInfo = value ?? ColumnFilterInfo.Empty;
				if (View != null)
					View.ApplyColumnFilters();
			}
		}

		/// <summary>
		/// How the column's values are compared when the view sorts by it; Custom asks the view's
		/// CustomColumnSort handlers.
		/// </summary>
		public ColumnSortMode SortMode { get; set; }

		/// <summary>
		/// The editor of the column's cells: ColumnEdit, or the grid's default editor of the field
		/// (a check editor for a bool field, a text editor for any other).
		/// </summary>
		public RepositoryItem RealColumnEdit
		{
			get
			{
				if (ColumnEdit != null)
					return ColumnEdit;
				bool check = ColumnType == typeof(bool);
				if (defaultEdit == null || defaultEdit is RepositoryItemCheckEdit != check)
					defaultEdit = check ? (RepositoryItem)new RepositoryItemCheckEdit() : new RepositoryItemTextEdit();
				return defaultEdit;
			}
		}

		private RepositoryItem defaultEdit;

		/// <summary>
		/// Fits the width to the column's header and cells.
		/// </summary>
		public void BestFit()
		{
			if (View != null && View.GridControl != null)
			{
				foreach (System.Windows.Forms.DataGridViewColumn shown in View.GridControl.Columns)
				{
					if (shown.Tag == this)
					{
						View.GridControl.AutoResizeColumn(shown.Index);
						width = shown.Width;
					}
				}
			}
		}

		/// <summary>
		/// The order the view sorts its rows in by this column.
		/// </summary>
		public DevExpress.Data.ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; OnChanged(); }
		}

		/// <summary>
		/// The column's place among the columns the view groups its rows by; -1 when it does not
		/// group by it.
		/// </summary>
		public int GroupIndex
		{
			get { return groupIndex; }
			set { groupIndex = value < 0 ? -1 : value; OnChanged(); }
		}

		/// <summary>
		/// Groups the view's rows by this column, after the columns already grouped by.
		/// </summary>
		public void Group()
		{
			if (groupIndex >= 0)
				return;
			int next = 0;
			if (View != null)
			{
				foreach (GridColumn column in View.Columns)
				{
					if (column.GroupIndex >= next)
						next = column.GroupIndex + 1;
				}
			}
			GroupIndex = next;
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	
		public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();

		/// <summary>
		/// The width that shows the header and every cell of the column whole.
		/// </summary>
		public int GetBestWidth()
		{
			if (View == null || View.GridControl == null)
				return Width;
			foreach (System.Windows.Forms.DataGridViewColumn column in View.GridControl.Columns)
			{
				if (column.Tag == this)
					return column.GetPreferredWidth(System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells, true);
			}
			return Width;
		}
}
}
