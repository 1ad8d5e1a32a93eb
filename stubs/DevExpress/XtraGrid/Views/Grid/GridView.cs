// Replaces DevExpress.XtraGrid.Views.Grid.GridView (DevExpress, which cannot be had here): the
// table view of a grid control. Its Columns become the DataGridView columns of the grid (bound to
// their FieldName); a row handle is the grid row index; the focused row is the grid's current row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridView : BaseView
	{
		private readonly GridColumnCollection columns;
		private readonly GridOptionsView optionsView = new GridOptionsView();
		private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
		private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
		private int lastFocusedRowHandle = GridControl.InvalidRowHandle;
		private bool syncing;
		private DevExpress.XtraEditors.Controls.BorderStyles borderStyle;

		public GridView()
		{
			columns = new GridColumnCollection(this);
			columns.Changed += delegate { Refresh(); };
			optionsView.Changed += delegate { Refresh(); };
			optionsBehavior.Changed += delegate { Refresh(); };
			optionsSelection.Changed += delegate { Refresh(); };
		}

		public GridView(GridControl grid)
			: this()
		{
			grid.MainView = this;
		}

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		public event EventHandler DoubleClick;

		public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;

		public event CellValueChangedEventHandler CellValueChanged;

		public event RowObjectCustomDrawEventHandler CustomDrawFooter;

		public event PopupMenuShowingEventHandler PopupMenuShowing;

		public event KeyEventHandler KeyDown;

		public bool AllowEditorNullInput { get; set; }

		public bool AllowReorderingDuringCustomization { get; set; }

		public bool AlwaysShowHint { get; set; }

		public int BestFitMaxColumnsCount { get; set; }

		public string CustomizationHelpKeyword { get; set; }

		public bool DoubleClickSupressesClick { get; set; }

		public bool KeepSelection { get; set; }

		public bool UseGdiPlusPainter { get; set; }

		public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();

		public int SelectedRowsCount
		{
			get { return GetSelectedRows().Length; }
		}

		public void UnselectRow(int rowHandle)
		{
			if (IsValidRowHandle(rowHandle))
				GridControl.Rows[rowHandle].Selected = false;
		}

		public void SelectAll()
		{
			if (GridControl != null)
				GridControl.SelectAll();
		}

		/// <summary>
		/// Puts the value of the cell being edited into the row.
		/// </summary>
		public void PostEditor()
		{
			if (GridControl != null && GridControl.IsCurrentCellDirty)
				GridControl.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>
		/// Paints the footer again (its handlers read the counts anew).
		/// </summary>
		public void UpdateSummary()
		{
			if (GridControl != null)
				GridControl.Invalidate();
		}

		internal void OnGridCellValueChanged(int rowHandle, GridColumn column, object value)
		{
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
		}

		internal void OnGridKeyDown(KeyEventArgs e)
		{
			KeyDown?.Invoke(this, e);
		}

		internal void OnGridPopupMenuShowing(System.Drawing.Point point)
		{
			PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(CalcHitInfo(point), point));
		}

		internal void OnGridDrawFooter(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, System.Drawing.Font font)
		{
			AppearanceObject appearance = new AppearanceObject();
			appearance.Font = font;
			RowObjectCustomDrawEventArgs e = new RowObjectCustomDrawEventArgs(new DevExpress.Utils.Drawing.GraphicsCache(graphics), bounds, appearance);
			CustomDrawFooter?.Invoke(this, e);
			if (!e.Handled)
				e.Painter.DrawObject(e.Info);
		}

		/// <summary>
		/// NoBorder draws the grid without a border.
		/// </summary>
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; Refresh(); }
		}

		/// <summary>
		/// The text of group rows in DevExpress ("{0}: {1}"); the stand-in shows no group rows and
		/// keeps the format only.
		/// </summary>
		public string GroupFormat { get; set; }

		public GridColumnCollection Columns
		{
			get { return columns; }
		}

		public GridOptionsView OptionsView
		{
			get { return optionsView; }
		}

		public GridOptionsBehavior OptionsBehavior
		{
			get { return optionsBehavior; }
		}

		private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
		private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
		private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();

		/// <summary>
		/// Raised before a cell's editor opens; Cancel keeps the cell from being edited.
		/// </summary>
		public event CancelEventHandler ShowingEditor;

		public GridOptionsCustomization OptionsCustomization
		{
			get { return optionsCustomization; }
		}

		public GridOptionsMenu OptionsMenu
		{
			get { return optionsMenu; }
		}

		public GridOptionsNavigation OptionsNavigation
		{
			get { return optionsNavigation; }
		}

		/// <summary>
		/// Whether the horizontal scroll bar shows (Never: columns fit the width).
		/// </summary>
		public DevExpress.XtraGrid.Views.Base.ScrollVisibility HorzScrollVisibility { get; set; } = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;

		public DrawFocusRectStyle FocusRectStyle { get; set; }

		/// <summary>
		/// The images the view's columns and cells may show (an image list).
		/// </summary>
		public object Images { get; set; }

		/// <summary>
		/// How many rows BestFitColumns measures (-1: all; the grid measures every row).
		/// </summary>
		public int BestFitMaxRowCount { get; set; }

		/// <summary>
		/// Which hints the view shows.
		/// </summary>
		public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();

		/// <summary>
		/// What a printout of the view holds.
		/// </summary>
		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

		/// <summary>
		/// Shows the data source's rows again (after they changed).
		/// </summary>
		public void RefreshData()
		{
			if (GridControl != null)
				GridControl.RefreshDataSource();
		}

		public void BeginUpdate()
		{
			if (GridControl != null)
				GridControl.BeginUpdate();
		}

		public void EndUpdate()
		{
			if (GridControl != null)
				GridControl.EndUpdate();
		}

		/// <summary>
		/// The row and column under the point (in the grid's coordinates).
		/// </summary>
		public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo CalcHitInfo(System.Drawing.Point point)
		{
			if (GridControl == null)
				return new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo(GridControl.InvalidRowHandle, null);
			DataGridView.HitTestInfo hit = GridControl.HitTest(point.X, point.Y);
			int rowHandle = IsValidRowHandle(hit.RowIndex) ? hit.RowIndex : GridControl.InvalidRowHandle;
			GridColumn column = hit.ColumnIndex >= 0 ? GridControl.Columns[hit.ColumnIndex].Tag as GridColumn : null;
			return new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo(rowHandle, column) { HitPoint = point };
		}

		/// <summary>
		/// False when a ShowingEditor handler cancels the editing of the focused cell.
		/// </summary>
		internal bool RaiseShowingEditor()
		{
			CancelEventHandler handler = ShowingEditor;
			if (handler == null)
				return true;
			CancelEventArgs e = new CancelEventArgs();
			handler(this, e);
			return !e.Cancel;
		}

		public GridOptionsSelection OptionsSelection
		{
			get { return optionsSelection; }
		}

		/// <summary>
		/// The number of data rows shown.
		/// </summary>
		public int RowCount
		{
			get
			{
				if (GridControl == null)
					return 0;
				return GridControl.Rows.Count - (GridControl.AllowUserToAddRows ? 1 : 0);
			}
		}

		public int FocusedRowHandle
		{
			get
			{
				if (GridControl == null || GridControl.CurrentCell == null)
					return GridControl.InvalidRowHandle;
				int row = GridControl.CurrentCell.RowIndex;
				return IsValidRowHandle(row) ? row : GridControl.InvalidRowHandle;
			}
			set
			{
				if (GridControl == null || !IsValidRowHandle(value))
					return;
				DataGridViewRow row = GridControl.Rows[value];
				foreach (DataGridViewCell cell in row.Cells)
				{
					if (cell.Visible)
					{
						GridControl.CurrentCell = cell;
						break;
					}
				}
				if (!optionsSelection.MultiSelect)
				{
					GridControl.ClearSelection();
					row.Selected = true;
				}
				RaiseFocusedRowChanged();
			}
		}

		public GridColumn FocusedColumn
		{
			get
			{
				if (GridControl == null || GridControl.CurrentCell == null)
					return null;
				return GridControl.Columns[GridControl.CurrentCell.ColumnIndex].Tag as GridColumn;
			}
		}

		public bool IsValidRowHandle(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < RowCount;
		}

		public bool IsDataRow(int rowHandle)
		{
			return IsValidRowHandle(rowHandle);
		}

		/// <summary>
		/// The data source object shown in the row, or null.
		/// </summary>
		public object GetRow(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle))
				return null;
			return GridControl.Rows[rowHandle].DataBoundItem;
		}

		public object GetFocusedRow()
		{
			return GetRow(FocusedRowHandle);
		}

		/// <summary>
		/// The DataRow of the focused row when the data source is a table, or null.
		/// </summary>
		public DataRow GetFocusedDataRow()
		{
			return GetDataRow(FocusedRowHandle);
		}

		/// <summary>
		/// The DataRow shown in the row when the data source is a table, or null.
		/// </summary>
		public DataRow GetDataRow(int rowHandle)
		{
			DataRowView rowView = GetRow(rowHandle) as DataRowView;
			return rowView != null ? rowView.Row : GetRow(rowHandle) as DataRow;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			return GetRowCellValue(rowHandle, column == null ? null : column.FieldName);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			object row = GetRow(rowHandle);
			if (row == null || string.IsNullOrEmpty(fieldName))
				return null;
			// A typed list (ITypedList) describes its rows' members itself.
			ITypedList typedList = GridControl.DataSource as ITypedList;
			PropertyDescriptorCollection properties = typedList != null ? typedList.GetItemProperties(null) : TypeDescriptor.GetProperties(row);
			PropertyDescriptor property = properties.Find(fieldName, false);
			return property != null ? property.GetValue(row) : null;
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			object row = GetRow(rowHandle);
			if (row == null || column == null)
				return;
			PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
			if (property != null)
			{
				property.SetValue(row, value);
				GridControl.InvalidateRow(rowHandle);
			}
		}

		/// <summary>
		/// The index in the data source of the object shown in the row.
		/// </summary>
		public int GetDataSourceRowIndex(int rowHandle)
		{
			object row = GetRow(rowHandle);
			if (row == null)
				return -1;
			IList list = ListBindingHelper.GetList(GridControl.DataSource, GridControl.DataMember) as IList;
			DataRowView rowView = row as DataRowView;
			if (rowView != null && rowView.Row.Table != null)
				return rowView.Row.Table.Rows.IndexOf(rowView.Row);
			return list != null ? list.IndexOf(row) : rowHandle;
		}

		/// <summary>
		/// The row showing the data source object at the given index.
		/// </summary>
		public int GetRowHandle(int dataSourceIndex)
		{
			for (int i = 0; i < RowCount; i++)
			{
				if (GetDataSourceRowIndex(i) == dataSourceIndex)
					return i;
			}
			return GridControl.InvalidRowHandle;
		}

		public void SelectRow(int rowHandle)
		{
			if (IsValidRowHandle(rowHandle))
				GridControl.Rows[rowHandle].Selected = true;
		}

		public int[] GetSelectedRows()
		{
			List<int> rows = new List<int>();
			if (GridControl != null)
			{
				// A row whose object is being removed from the data source is no longer selected.
				foreach (DataGridViewRow row in GridControl.SelectedRows)
				{
					if (IsValidRowHandle(row.Index) && GetRow(row.Index) != null)
						rows.Add(row.Index);
				}
				if (rows.Count == 0 && IsValidRowHandle(FocusedRowHandle) && GetRow(FocusedRowHandle) != null)
					rows.Add(FocusedRowHandle);
				rows.Sort();
			}
			return rows.ToArray();
		}

		/// <summary>
		/// Makes one visible column for each public member of the data source rows.
		/// </summary>
		public void PopulateColumns()
		{
			if (GridControl == null)
				return;
			PopulateColumns(GetRowProperties());
		}

		/// <summary>
		/// The members of the data source rows, as the columns show them.
		/// </summary>
		internal PropertyDescriptorCollection GetRowProperties()
		{
			// Mono implements the overload with a data member only for a bare list, so a list without a
			// data member takes the one-argument overload.
			PropertyDescriptorCollection properties = string.IsNullOrEmpty(GridControl.DataMember) ? ListBindingHelper.GetListItemProperties(GridControl.DataSource) : ListBindingHelper.GetListItemProperties(GridControl.DataSource, GridControl.DataMember, null);
			// A typed list may describe no properties at all (an empty result has no schema): no columns.
			properties = properties ?? PropertyDescriptorCollection.Empty;
			// Rows of a dynamic type have their members only: the first row gives the columns.
			IList list = GridControl.DataSource as IList;
			if (properties.Count == 0 && list != null && list.Count > 0 && list[0] is System.Dynamic.ExpandoObject)
			{
				DynamicRowTypeDescriptionProvider.Add();
				properties = TypeDescriptor.GetProperties(list[0]);
			}
			return properties;
		}

		/// <summary>
		/// Makes one visible column for each public member of the rows of the data source given.
		/// </summary>
		public void PopulateColumns(object dataSource)
		{
			PopulateColumns(ListBindingHelper.GetListItemProperties(dataSource));
		}

		private void PopulateColumns(PropertyDescriptorCollection properties)
		{
			List<GridColumn> added = new List<GridColumn>();
			int index = 0;
			foreach (PropertyDescriptor property in properties)
			{
				if (!property.IsBrowsable)
					continue;
				GridColumn column = new GridColumn();
				column.FieldName = property.Name;
				column.Caption = property.DisplayName;
				column.VisibleIndex = index++;
				added.Add(column);
			}
			columns.Clear();
			columns.AddRange(added.ToArray());
		}

		public void BestFitColumns()
		{
			if (GridControl != null)
				GridControl.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		/// <summary>
		/// Ends the edit of the current cell, committing its value (nothing while the grid raises
		/// EditValueChanged for a value being committed).
		/// </summary>
		public void CloseEditor()
		{
			if (GridControl != null && GridControl.IsCurrentCellInEditMode && !GridControl.RaisingEditValueChanged)
				GridControl.EndEdit();
		}

		/// <summary>
		/// The value of the cell being edited (the focused cell).
		/// </summary>
		public object EditingValue
		{
			get { return GridControl == null || GridControl.CurrentCell == null ? null : GridControl.CurrentCell.Value; }
		}

		public bool IsEditing
		{
			get { return GridControl != null && GridControl.IsCurrentCellInEditMode; }
		}

		internal override void OnDataSourceChanged()
		{
			if (columns.Count == 0)
				PopulateColumns();
			else
				Refresh();
			RaiseFocusedRowChanged();
		}

		internal void OnGridCurrentCellChanged()
		{
			if (!syncing)
				RaiseFocusedRowChanged();
		}

		/// <summary>
		/// Rebuilds the grid's rows under the current row: the row lost and found on the way is not
		/// told, the focused row is told once, after.
		/// </summary>
		internal void SyncRows(Action rebuild)
		{
			syncing = true;
			try
			{
				rebuild();
			}
			finally
			{
				syncing = false;
			}
			RaiseFocusedRowChanged();
		}

		internal void OnGridDoubleClick(EventArgs e)
		{
			EventHandler handler = DoubleClick;
			if (handler != null)
				handler(this, e);
		}

		internal void OnGridSelectionChanged(EventArgs e)
		{
			DevExpress.Data.SelectionChangedEventHandler handler = SelectionChanged;
			if (handler != null)
				handler(this, new DevExpress.Data.SelectionChangedEventArgs());
		}

		protected override void OnRefresh()
		{
			GridControl grid = GridControl;
			syncing = true;
			try
			{
				grid.AutoGenerateColumns = false;
				grid.ColumnHeadersVisible = optionsView.ShowColumnHeaders;
				grid.RowHeadersVisible = optionsView.ShowIndicator;
				grid.AutoSizeColumnsMode = optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
				grid.AutoSizeRowsMode = optionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
				grid.ReadOnly = !optionsBehavior.Editable || optionsBehavior.ReadOnly;
				grid.AllowUserToAddRows = optionsBehavior.AllowAddRows == DefaultBoolean.True && !grid.ReadOnly;
				grid.AllowUserToDeleteRows = optionsBehavior.AllowDeleteRows != DefaultBoolean.False && !grid.ReadOnly;
				grid.MultiSelect = optionsSelection.MultiSelect;
				grid.ScrollBars = HorzScrollVisibility == DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
				grid.StandardTab = !optionsNavigation.UseTabKey;
				grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				grid.BorderStyle = borderStyle == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
				grid.AlternatingRowsDefaultCellStyle.BackColor = optionsView.EnableAppearanceEvenRow ? System.Drawing.Color.FromArgb(245, 245, 245) : System.Drawing.Color.Empty;

				List<GridColumn> visible = new List<GridColumn>();
				foreach (GridColumn column in columns)
				{
					if (column.Visible)
						visible.Add(column);
				}
				visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));

				grid.Columns.Clear();
				foreach (GridColumn column in visible)
				{
					DataGridViewColumn gridColumn = column.RealColumnEdit is RepositoryItemCheckEdit
						? (DataGridViewColumn)CreateCheckColumn(column)
						: new DataGridViewTextBoxColumn();
					gridColumn.Tag = column;
					gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
					gridColumn.DataPropertyName = column.FieldName;
					gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
					gridColumn.ToolTipText = column.ToolTip;
					gridColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
					gridColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
					gridColumn.SortMode = column.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
					if (column.MinWidth > 0)
						gridColumn.MinimumWidth = column.MinWidth;
					gridColumn.Width = column.Width;
					gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
					if (column.OptionsColumn.FixedWidth)
						gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					grid.Columns.Add(gridColumn);
				}
			}
			finally
			{
				syncing = false;
			}
		}

		/// <summary>
		/// A check box column; a column of CheckState values has three states.
		/// </summary>
		private DataGridViewCheckBoxColumn CreateCheckColumn(GridColumn column)
		{
			DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
			DataTable table = GridControl.DataSource as DataTable;
			if (table != null && table.Columns.Contains(column.FieldName) && table.Columns[column.FieldName].DataType == typeof(CheckState))
			{
				checkColumn.ThreeState = true;
				checkColumn.TrueValue = CheckState.Checked;
				checkColumn.FalseValue = CheckState.Unchecked;
				checkColumn.IndeterminateValue = CheckState.Indeterminate;
			}
			else if (table != null && table.Columns.Contains(column.FieldName) && table.Columns[column.FieldName].DataType != typeof(bool))
			{
				// Other values are shown by the repository item's check state (CellFormatting).
				checkColumn.ThreeState = true;
				checkColumn.TrueValue = CheckState.Checked;
				checkColumn.FalseValue = CheckState.Unchecked;
				checkColumn.IndeterminateValue = CheckState.Indeterminate;
			}
			else if (((RepositoryItemCheckEdit)column.RealColumnEdit).AllowGrayed)
			{
				checkColumn.ThreeState = true;
			}
			return checkColumn;
		}

		private void RaiseFocusedRowChanged()
		{
			int focused = FocusedRowHandle;
			if (focused == lastFocusedRowHandle)
				return;
			int previous = lastFocusedRowHandle;
			lastFocusedRowHandle = focused;
			FocusedRowChangedEventHandler handler = FocusedRowChanged;
			if (handler != null)
				handler(this, new FocusedRowChangedEventArgs(previous, focused));
		}
	
		protected override object CalcHitInfoCore(System.Drawing.Point point)
		{
			return CalcHitInfo(point);
		}

		private readonly GridOptionsFind optionsFind = new GridOptionsFind();

		public GridOptionsFind OptionsFind
		{
			get { return optionsFind; }
		}

		/// <summary>
		/// The shown columns, in their order.
		/// </summary>
		public System.Collections.Generic.IList<GridColumn> VisibleColumns
		{
			get
			{
				System.Collections.Generic.List<GridColumn> columns = new System.Collections.Generic.List<GridColumn>();
				foreach (GridColumn column in Columns)
				{
					if (column.Visible)
						columns.Add(column);
				}
				columns.Sort((x, y) => x.VisibleIndex.CompareTo(y.VisibleIndex));
				return columns;
			}
		}

		private string findFilterText = string.Empty;

		/// <summary>
		/// Shows only the rows with a cell of OptionsFind.FindFilterColumns that contains the text
		/// (ignoring case); an empty text shows every row.
		/// </summary>
		public string FindFilterText
		{
			get { return findFilterText; }
			set
			{
				findFilterText = value ?? string.Empty;
				ApplyFindFilter();
			}
		}

		private void ApplyFindFilter()
		{
			if (GridControl == null)
				return;
			string columns = optionsFind.FindFilterColumns;
			string[] fieldNames = string.IsNullOrEmpty(columns) || columns == "*" ? null : columns.Split(';');
			CurrencyManager manager = GridControl.DataSource == null || GridControl.BindingContext == null ? null : GridControl.BindingContext[GridControl.DataSource, GridControl.DataMember] as CurrencyManager;
			if (manager != null)
				manager.SuspendBinding();
			try
			{
				GridControl.CurrentCell = null;
				for (int handle = 0; handle < RowCount; handle++)
					GridControl.Rows[handle].Visible = MatchesFindFilter(handle, fieldNames);
			}
			finally
			{
				if (manager != null)
					manager.ResumeBinding();
			}
		}

		/// <summary>
		/// Shows again only the rows that pass the columns' filters and the find text.
		/// </summary>
		internal void ApplyColumnFilters()
		{
			ApplyFindFilter();
		}

		private bool MatchesFindFilter(int rowHandle, string[] fieldNames)
		{
			foreach (GridColumn filtered in activeFilterEnabled ? (IEnumerable<GridColumn>)Columns : new GridColumn[0])
			{
				DevExpress.Data.Filtering.CriteriaOperator criteria = filtered.FilterInfo.FilterCriteria;
				if (criteria != null && !criteria.Fit(name => GetRowCellValue(rowHandle, name)))
					return false;
			}
			if (findFilterText.Length == 0)
				return true;
			foreach (GridColumn column in Columns)
			{
				if (fieldNames != null && System.Array.IndexOf(fieldNames, column.FieldName) < 0)
					continue;
				string text = System.Convert.ToString(GetRowCellValue(rowHandle, column));
				if (text != null && text.IndexOf(findFilterText, System.StringComparison.OrdinalIgnoreCase) >= 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The number of data rows the filter lets through.
		/// </summary>
		public int DataRowCount
		{
			get
			{
				int count = 0;
				for (int handle = 0; handle < RowCount; handle++)
				{
					if (GridControl.Rows[handle].Visible)
						count++;
				}
				return count;
			}
		}

		public void ClearSelection()
		{
			if (GridControl != null)
				GridControl.ClearSelection();
		}

		/// <summary>
		/// Shows every row again: the stand-in's only row filter is the find text.
		/// </summary>
		public void ClearColumnsFilter()
		{
			FindFilterText = string.Empty;
		}

		/// <summary>
		/// The text of the focused cell; empty when no cell is focused.
		/// </summary>
		public string GetFocusedDisplayText()
		{
			if (!IsValidRowHandle(FocusedRowHandle) || FocusedColumn == null)
				return string.Empty;
			object value = GetRowCellValue(FocusedRowHandle, FocusedColumn);
			return value == null || value == System.DBNull.Value ? string.Empty : System.Convert.ToString(value);
		}

		public DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo GetViewInfo()
		{
			return new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo(this);
		}

		private readonly DevExpress.XtraGrid.GridGroupSummaryItemCollection groupSummary = new DevExpress.XtraGrid.GridGroupSummaryItemCollection();
		private bool activeFilterEnabled = true;
		private int selectionCount;
		private bool groupsExpanded = true;

		public event RowEventHandler GroupRowExpanded;

		public event RowEventHandler GroupRowCollapsed;

		public event CustomColumnSortEventHandler CustomColumnSort;

		public event RowCellStyleEventHandler RowCellStyle;

		public event RowCellCustomDrawEventHandler CustomDrawCell;

		public event MouseEventHandler MouseDown;

		public event MouseEventHandler MouseMove;

		public event MouseEventHandler MouseUp;

		/// <summary>
		/// The summaries of the group rows (the stand-in shows the rows ungrouped).
		/// </summary>
		public DevExpress.XtraGrid.GridGroupSummaryItemCollection GroupSummary
		{
			get { return groupSummary; }
		}

		/// <summary>
		/// Whether the columns' filters apply; off shows every row the find text lets through.
		/// </summary>
		public bool ActiveFilterEnabled
		{
			get { return activeFilterEnabled; }
			set
			{
				activeFilterEnabled = value;
				ApplyColumnFilters();
			}
		}

		/// <summary>
		/// The columns' filters as text ("[Field] = Value" joined with " And "); setting it replaces
		/// them: each "[Field] = Value" part becomes the filter of the column of that field.
		/// </summary>
		public string ActiveFilterString
		{
			get
			{
				List<string> parts = new List<string>();
				foreach (GridColumn column in Columns)
				{
					if (column.FilterInfo.FilterCriteria != null)
						parts.Add(column.FilterInfo.FilterCriteria.ToString());
				}
				return string.Join(" And ", parts.ToArray());
			}
			set
			{
				foreach (GridColumn column in Columns)
					column.FilterInfo = DevExpress.XtraGrid.Columns.ColumnFilterInfo.Empty;
				if (string.IsNullOrEmpty(value))
					return;
				foreach (string part in value.Split(new[] { " And " }, System.StringSplitOptions.RemoveEmptyEntries))
				{
					DevExpress.Data.Filtering.BinaryOperator criteria = DevExpress.Data.Filtering.BinaryOperator.Parse(part);
					GridColumn column = criteria == null ? null : Columns.ColumnByFieldName(criteria.PropertyName);
					if (column != null)
						column.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(criteria);
				}
			}
		}

		public void BeginSort()
		{
			BeginUpdate();
		}

		public void EndSort()
		{
			EndUpdate();
		}

		public void ClearSorting()
		{
			SortInfo.Clear();
			foreach (GridColumn column in Columns)
				column.SortOrder = DevExpress.Data.ColumnSortOrder.None;
		}

		public void ClearGrouping()
		{
			foreach (GridColumn column in Columns)
				column.GroupIndex = -1;
		}

		/// <summary>
		/// The stand-in shows the rows ungrouped, so every group is expanded; the events tell the
		/// handlers as DevExpress does.
		/// </summary>
		public void ExpandAllGroups()
		{
			groupsExpanded = true;
			RowEventHandler handler = GroupRowExpanded;
			if (handler != null)
				handler(this, new RowEventArgs(GridControl.InvalidRowHandle));
		}

		public void CollapseAllGroups()
		{
			groupsExpanded = false;
			RowEventHandler handler = GroupRowCollapsed;
			if (handler != null)
				handler(this, new RowEventArgs(GridControl.InvalidRowHandle));
		}

		/// <summary>
		/// Group rows have negative handles; the stand-in has none.
		/// </summary>
		public bool IsGroupRow(int rowHandle)
		{
			return rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle;
		}

		/// <summary>
		/// Whether the row is scrolled into view.
		/// </summary>
		public RowVisibleState IsRowVisible(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle) || !GridControl.Rows[rowHandle].Visible)
				return RowVisibleState.Hidden;
			return GridControl.Rows[rowHandle].Displayed ? RowVisibleState.Visible : RowVisibleState.Hidden;
		}

		public void BeginSelection()
		{
			selectionCount++;
		}

		public void EndSelection()
		{
			if (selectionCount > 0)
				selectionCount--;
		}

		/// <summary>
		/// Selects the rows from one handle to the other (either way round).
		/// </summary>
		public void SelectRange(int startRowHandle, int endRowHandle)
		{
			int from = System.Math.Min(startRowHandle, endRowHandle);
			int to = System.Math.Max(startRowHandle, endRowHandle);
			for (int handle = from; handle <= to; handle++)
				SelectRow(handle);
		}

		public bool IsRowSelected(int rowHandle)
		{
			return IsValidRowHandle(rowHandle) && GridControl.Rows[rowHandle].Selected;
		}

		/// <summary>
		/// Copies the selected rows' cells, tab separated, one line per row.
		/// </summary>
		public void CopyToClipboard()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			IList<GridColumn> columns = VisibleColumns;
			foreach (int handle in GetSelectedRows())
			{
				List<string> cells = new List<string>();
				foreach (GridColumn column in columns)
				{
					object value = GetRowCellValue(handle, column);
					cells.Add(value == null || value == System.DBNull.Value ? string.Empty : System.Convert.ToString(value));
				}
				text.AppendLine(string.Join("\t", cells.ToArray()));
			}
			if (text.Length > 0)
				Clipboard.SetText(text.ToString());
		}

		/// <summary>
		/// Compares two values of a column whose SortMode is Custom through the CustomColumnSort
		/// handlers; null when none handled them.
		/// </summary>
		internal int? RaiseCustomColumnSort(GridColumn column, object value1, object value2)
		{
			CustomColumnSortEventHandler handler = CustomColumnSort;
			if (handler == null)
				return null;
			CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, value1, value2);
			handler(this, e);
			return e.Handled ? (int?)e.Result : null;
		}

		/// <summary>
		/// Lets the RowCellStyle handlers change the back and fore colours of a cell.
		/// </summary>
		internal void OnGridCellStyle(DataGridViewCellFormattingEventArgs e, GridColumn column)
		{
			RowCellStyleEventHandler handler = RowCellStyle;
			if (handler == null)
				return;
			AppearanceObject appearance = new AppearanceObject();
			handler(this, new RowCellStyleEventArgs(e.RowIndex, column, e.Value, appearance));
			if (!appearance.BackColor.IsEmpty)
				e.CellStyle.BackColor = appearance.BackColor;
			if (!appearance.ForeColor.IsEmpty)
				e.CellStyle.ForeColor = appearance.ForeColor;
		}

		/// <summary>
		/// Lets the CustomDrawCell handlers mark a cell (an error icon with its text shown as the
		/// cell's tooltip).
		/// </summary>
		internal void OnGridCustomDrawCell(int rowHandle, GridColumn column, DataGridViewCell cell)
		{
			RowCellCustomDrawEventHandler handler = CustomDrawCell;
			if (handler == null)
				return;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo info = new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo(column, rowHandle);
			RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(rowHandle, column, cell.Value, info);
			handler(this, args);
			if (!args.Appearance.BackColor.IsEmpty)
				cell.Style.BackColor = args.Appearance.BackColor;
			if (!args.Appearance.ForeColor.IsEmpty)
				cell.Style.ForeColor = args.Appearance.ForeColor;
			cell.ErrorText = info.ViewInfo.ShowErrorIcon ? info.ViewInfo.ErrorIconText ?? string.Empty : string.Empty;
		}

		internal void OnGridMouseDown(MouseEventArgs e)
		{
			MouseDown?.Invoke(this, e);
		}

		internal void OnGridMouseMove(MouseEventArgs e)
		{
			MouseMove?.Invoke(this, e);
		}

		internal void OnGridMouseUp(MouseEventArgs e)
		{
			MouseUp?.Invoke(this, e);
		}
}
}
