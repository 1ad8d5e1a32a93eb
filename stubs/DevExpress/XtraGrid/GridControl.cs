// Replaces DevExpress.XtraGrid.GridControl (DevExpress, which cannot be had here): a DataGridView
// showing its DataSource through its MainView (a GridView), which decides the columns.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public class GridControl : DataGridView
	{
		/// <summary>
		/// The handle of no row.
		/// </summary>
		public const int InvalidRowHandle = int.MinValue;

		private readonly ViewRepositoryCollection viewCollection = new ViewRepositoryCollection();
		private BaseView mainView;
		private int updateCount;
		private bool changingCheckCell;

		/// <summary>
		/// A check item's EditValueChanged is raised for a value the cell takes: the edit is being
		/// committed, so a handler's CloseEditor has nothing to close (it would commit again).
		/// </summary>
		internal bool RaisingEditValueChanged { get; private set; }

		public GridControl()
		{
			AllowUserToAddRows = false;
			AllowUserToResizeRows = false;
			BackgroundColor = System.Drawing.SystemColors.Window;
		}

		public BaseView MainView
		{
			get
			{
				if (mainView == null)
					MainView = new GridView();
				return mainView;
			}
			set
			{
				if (mainView == value)
					return;
				if (mainView != null)
					mainView.Attach(null);
				mainView = value;
				if (value != null)
				{
					if (!viewCollection.Contains(value))
						viewCollection.Add(value);
					value.Attach(this);
				}
			}
		}

		public ViewRepositoryCollection ViewCollection
		{
			get { return viewCollection; }
		}

		/// <summary>
		/// DevExpress shows a record navigator under the grid when set; the stand-in has none.
		/// </summary>
		public bool UseEmbeddedNavigator { get; set; }

		public DevExpress.XtraEditors.ControlNavigator EmbeddedNavigator { get; } = new DevExpress.XtraEditors.ControlNavigator();

		public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

		/// <summary>
		/// The bar manager whose look the grid's menus take.
		/// </summary>
		public object MenuManager { get; set; }

		public bool UseDisabledStatePainter { get; set; }

		/// <summary>
		/// Layout waits until EndInit.
		/// </summary>
		public void BeginInit()
		{
			((ISupportInitialize)this).BeginInit();
		}

		public void EndInit()
		{
			((ISupportInitialize)this).EndInit();
		}

		public void BeginUpdate()
		{
			if (updateCount++ == 0)
				SuspendLayout();
		}

		public void EndUpdate()
		{
			if (updateCount == 0)
				return;
			if (--updateCount == 0)
			{
				ResumeLayout();
				Invalidate();
			}
		}

		/// <summary>
		/// Shows the data source's rows again after they were changed.
		/// </summary>
		public void RefreshDataSource()
		{
			CurrencyManager manager = DataSource == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
			if (manager != null)
			{
				GridView view = mainView as GridView;
				if (view != null)
					view.SyncRows(manager.Refresh);
				else
					manager.Refresh();
			}
			Invalidate();
		}

		private Timer listTimer;

		/// <summary>
		/// A list that tells no changes (no IBindingList) is read again when its count differs
		/// from the rows shown, as DevExpress reads such a list's count each time: a timer checks
		/// it between messages, never while the grid paints.
		/// </summary>
		private void SyncListRows()
		{
			System.Collections.IList list = DataSource as System.Collections.IList;
			if (list == null || list is System.ComponentModel.IBindingList || BindingContext == null || IsCurrentCellInEditMode)
				return;
			if (list.Count != Rows.Count - (AllowUserToAddRows ? 1 : 0))
				RefreshDataSource();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && listTimer != null)
			{
				listTimer.Dispose();
				listTimer = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
			bool plainList = DataSource is System.Collections.IList && !(DataSource is System.ComponentModel.IBindingList);
			if (plainList && listTimer == null)
			{
				listTimer = new Timer { Interval = 200 };
				listTimer.Tick += delegate { SyncListRows(); };
				listTimer.Start();
			}
			else if (!plainList && listTimer != null)
			{
				listTimer.Dispose();
				listTimer = null;
			}
			base.OnDataSourceChanged(e);
			MainView.OnDataSourceChanged();
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			GridView view = mainView as GridView;
			if (view != null)
				view.OnGridCurrentCellChanged();
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			GridView view = mainView as GridView;
			if (view != null)
				view.OnGridSelectionChanged(e);
		}

		/// <summary>
		/// The view's ShowingEditor handlers (and, for a combo box column, its QueryPopUp) may keep
		/// a cell from being edited.
		/// </summary>
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			GridView view = mainView as GridView;
			if (view != null && !view.RaiseShowingEditor())
			{
				e.Cancel = true;
				return;
			}
			DevExpress.XtraGrid.Columns.GridColumn column = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as DevExpress.XtraGrid.Columns.GridColumn : null;
			DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo = column == null ? null : column.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
			if (combo != null && !combo.RaiseQueryPopUp(this))
			{
				e.Cancel = true;
				return;
			}
			base.OnCellBeginEdit(e);
		}

		/// <summary>
		/// A check box cell takes its new value at once, as a DevExpress check editor does.
		/// </summary>
		protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
				CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>
		/// A click on a check box takes its new value at once too: Mono's check box cell changes
		/// its edited value without making the cell dirty. A cell of other values
		/// (IsOtherCheckValue) is toggled from the state its repository item reads, which Mono's
		/// cell cannot read.
		/// </summary>
		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			DataGridViewCheckBoxCell otherCell = e.RowIndex >= 0 && e.ColumnIndex >= 0 && IsOtherCheckValue(e.ColumnIndex) ? Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell : null;
			if (otherCell != null && !otherCell.EditingCellValueChanged)
			{
				otherCell.EditingCellFormattedValue = ((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)((DevExpress.XtraGrid.Columns.GridColumn)Columns[e.ColumnIndex].Tag).ColumnEdit).GetCheckState(otherCell.Value);
				otherCell.EditingCellValueChanged = true;
			}
			base.OnCellContentClick(e);
			if (IsCurrentCellInEditMode && CurrentCell is DataGridViewCheckBoxCell)
				EndEdit();
		}

		/// <summary>
		/// A changed cell of a column edited by a check repository item (RealColumnEdit: a bool
		/// field's default editor is one) raises the item's EditValueChanged, with a check editor
		/// holding the new state as sender; without AllowGrayed the grayed state is skipped.
		/// </summary>
		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			// Mono's grid writes no cell back into a row of a dynamic type: its member takes the value.
			System.Collections.Generic.IDictionary<string, object> dynamicRow = e.RowIndex >= 0 && e.ColumnIndex >= 0 ? Rows[e.RowIndex].DataBoundItem as System.Dynamic.ExpandoObject : null;
			object cellValue = dynamicRow != null ? Rows[e.RowIndex].Cells[e.ColumnIndex].Value : null;
			if (dynamicRow != null && dynamicRow.ContainsKey(Columns[e.ColumnIndex].DataPropertyName) && !Equals(dynamicRow[Columns[e.ColumnIndex].DataPropertyName], cellValue))
				dynamicRow[Columns[e.ColumnIndex].DataPropertyName] = cellValue;
			GridView cellView = mainView as GridView;
			if (cellView != null && !changingCheckCell && e.RowIndex >= 0 && e.ColumnIndex >= 0)
				cellView.OnGridCellValueChanged(e.RowIndex, Columns[e.ColumnIndex].Tag as DevExpress.XtraGrid.Columns.GridColumn, Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
			if (changingCheckCell || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DevExpress.XtraGrid.Columns.GridColumn column = Columns[e.ColumnIndex].Tag as DevExpress.XtraGrid.Columns.GridColumn;
			DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textItem = column == null ? null : column.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit;
			if (textItem != null)
			{
				textItem.RaiseEditValueChanged(this);
				return;
			}
			DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item = column == null ? null : column.RealColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
			if (item == null)
				return;
			DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
			CheckState state = item.GetCheckState(cell.Value);
			if (state == CheckState.Indeterminate && !item.AllowGrayed)
			{
				state = CheckState.Unchecked;
				DataGridViewCheckBoxColumn checkColumn = Columns[e.ColumnIndex] as DataGridViewCheckBoxColumn;
				changingCheckCell = true;
				try
				{
					if (IsOtherCheckValue(e.ColumnIndex) && !(checkColumn != null && checkColumn.FalseValue is CheckState))
						cell.Value = item.GetEditValue(cell.Value, CheckState.Unchecked);
					else
						cell.Value = checkColumn != null && checkColumn.FalseValue != null ? checkColumn.FalseValue : (object)false;
				}
				finally
				{
					changingCheckCell = false;
				}
			}
			RaisingEditValueChanged = true;
			try
			{
				item.RaiseEditValueChanged(new DevExpress.XtraEditors.CheckEdit(item, state));
			}
			finally
			{
				RaisingEditValueChanged = false;
			}
		}

		/// <summary>
		/// A check column bound to values other than bool or CheckState shows the check state its
		/// repository item reads from the value; an image combo box column shows its item's text.
		/// </summary>
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			GridView styledView = mainView as GridView;
			if (styledView != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
				styledView.OnGridCellStyle(e, Columns[e.ColumnIndex].Tag as DevExpress.XtraGrid.Columns.GridColumn);
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && IsOtherCheckValue(e.ColumnIndex))
			{
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)((DevExpress.XtraGrid.Columns.GridColumn)Columns[e.ColumnIndex].Tag).ColumnEdit;
				e.Value = item.GetCheckState(e.Value);
				e.FormattingApplied = true;
			}
			DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox comboItem = e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Tag is DevExpress.XtraGrid.Columns.GridColumn ? ((DevExpress.XtraGrid.Columns.GridColumn)Columns[e.ColumnIndex].Tag).ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox : null;
			if (comboItem != null)
			{
				e.Value = comboItem.GetDisplayText(e.Value);
				e.FormattingApplied = true;
			}
			base.OnCellFormatting(e);
		}

		/// <summary>
		/// The check state the user set goes into the value through the repository item.
		/// </summary>
		protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && IsOtherCheckValue(e.ColumnIndex) && e.Value is CheckState)
			{
				DevExpress.XtraGrid.Columns.GridColumn column = (DevExpress.XtraGrid.Columns.GridColumn)Columns[e.ColumnIndex].Tag;
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)column.ColumnEdit;
				if (((System.Data.DataTable)DataSource).Columns[column.FieldName].DataType == typeof(CheckState))
					e.Value = (CheckState)e.Value;
				else
					e.Value = item.GetEditValue(Rows[e.RowIndex].Cells[e.ColumnIndex].Value, (CheckState)e.Value);
				e.ParsingApplied = true;
			}
			base.OnCellParsing(e);
		}

		private bool IsOtherCheckValue(int columnIndex)
		{
			DevExpress.XtraGrid.Columns.GridColumn column = Columns[columnIndex].Tag as DevExpress.XtraGrid.Columns.GridColumn;
			if (column == null || !(column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit) || !(Columns[columnIndex] is DataGridViewCheckBoxColumn))
				return false;
			System.Data.DataTable table = DataSource as System.Data.DataTable;
			if (table == null || !table.Columns.Contains(column.FieldName))
				return false;
			// CheckState values may come back as numbers from a DataTable, so they are shown through
			// the repository item too.
			return table.Columns[column.FieldName].DataType != typeof(bool);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			GridView view = mainView as GridView;
			if (view != null)
				view.OnGridKeyDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			GridView view = mainView as GridView;
			if (view != null)
				view.OnGridMouseUp(e);
			if (view != null && e.Button == MouseButtons.Right)
				view.OnGridPopupMenuShowing(e.Location);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			GridView view = mainView as GridView;
			if (view != null)
				view.OnGridMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			GridView view = mainView as GridView;
			if (view != null)
				view.OnGridMouseMove(e);
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			GridView view = mainView as GridView;
			if (view != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
				view.OnGridCustomDrawCell(e.RowIndex, Columns[e.ColumnIndex].Tag as DevExpress.XtraGrid.Columns.GridColumn, Rows[e.RowIndex].Cells[e.ColumnIndex]);
			base.OnCellPainting(e);
			if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0 || !IsOtherCheckValue(e.ColumnIndex))
				return;
			// Mono's check box cell paints its raw value (a number is no state to it) or the toggle
			// of a click whose edit was refused: the box shows the state its item reads from the value.
			CheckState state = ((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)((DevExpress.XtraGrid.Columns.GridColumn)Columns[e.ColumnIndex].Tag).ColumnEdit).GetCheckState(e.Value);
			e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
			CheckBoxRenderer.DrawCheckBox(e.Graphics, new System.Drawing.Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2), state == CheckState.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : state == CheckState.Unchecked ? System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal);
			e.Handled = true;
		}

		/// <summary>
		/// With the view's ShowFooter a strip at the bottom is painted by its CustomDrawFooter
		/// handlers (or as a plain footer).
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			GridView view = mainView as GridView;
			if (view != null && view.OptionsView.ShowFooter)
			{
				System.Drawing.Rectangle client = ClientRectangle;
				System.Drawing.Rectangle footer = new System.Drawing.Rectangle(client.Left, client.Bottom - FooterHeight, client.Width, FooterHeight);
				view.OnGridDrawFooter(e.Graphics, footer, Font);
			}
		}

		private const int FooterHeight = 28;

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			GridView view = mainView as GridView;
			if (view != null)
				view.OnGridDoubleClick(e);
		}
	
		private DevExpress.Utils.ToolTipController toolTipController;

		/// <summary>
		/// Asked what tool tip to show as the mouse moves over the grid.
		/// </summary>
		public DevExpress.Utils.ToolTipController ToolTipController
		{
			get { return toolTipController; }
			set
			{
				if (toolTipController == null && value != null)
					MouseMove += (sender, e) => { if (toolTipController != null) toolTipController.ProcessMouseMove(this, e.Location); };
				toolTipController = value;
			}
		}
}
}
