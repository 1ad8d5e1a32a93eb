/*
 * Lets the user build the trace's event filter as rows in a read-only grid, edited through combo
 * boxes and a text box below it. The wizard hands over its TraceModel first. OnEnter asks the
 * model's filter part to refresh, and OnReady binds the grid to the filter list and fills the
 * operator, event and comparator lists. Moving the focus copies the focused row into the editors
 * through ShowFocusedRow. Every editor change copies the values back through ApplyEditors and
 * re-validates, which also decides whether the wizard's Next is enabled. The shared updating flag
 * stops the copy into the editors from echoing back into the row.
 */
using GDzv;
namespace Devart.SytaTor.SqlServer.Trace.Views
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;

	using Devart.ComponentModel;
	using Devart.Shell;
	using Devart.Shell.Controls;

	/// <summary>
	/// The Filters page: the rows of the sessions's filter, each an optional boolean operator, the
	/// event it applies to (or all events), the field or source compared, the comparator and the
	/// value. The grid lists the rows; the editors below it change the focused row.
	/// </summary>
	public class FiltersView : ScalableControl, IWizardActionPage, IWaitable
	{
		/// <summary>
		/// Set through the TraceModel property; the page callbacks and AddFilter use it without a
		/// null check.
		/// </summary>
		private TraceModel wizardModel;
		private WaitOverlayControlHandle waitHandle;
		/// <summary>
		/// True while code fills the editors, so the change events that filling raises do not write
		/// into the row through ApplyEditors.
		/// </summary>
		private bool updating;

		private GroupControl groupControl;
		private GridControl gridControl;
		private ActionsGridView gridView;
		private TableLayoutPanel editorPanel;
		private ComboBoxEdit cbOperator;
		private ComboBoxEdit cbEvent;
		private ComboBoxEdit cbSource;
		private ComboBoxEdit cbComparator;
		private TextEdit tePattern;
		private SimpleButton btnAdd;
		private SimpleButton btnRemove;
		private LabelControl lbError;

		public FiltersView()
		{
			InitializeComponent();
		}

		TraceModel IWizardActionPage.TraceModel
		{
			set
			{
				Argument.VerifyNotNull(value, "value");
				wizardModel = value;
				// The first view to receive the model becomes the view the filters part reports to.
				if (wizardModel.Filters.GetView() == null)
					wizardModel.Filters.SetView(this);
			}
		}

		public bool IsWaiting
		{
			get { return waitHandle != null; }
		}

		public void BeginWait()
		{
			waitHandle = WaitOverlayControl.Show(this, 0);
		}

		public void EndWait()
		{
			WaitOverlayControl.Close(ref waitHandle);
		}

		void IWizardActionPage.OnEnter()
		{
			// Sources, comparators and the columns of the checked events are read as needed; OnReady
			// shows the rows.
			wizardModel.Filters.Refresh();
		}

		void IWizardActionPage.OnLeave()
		{
			// Editor changes already reach the row as they happen; this last pass re-validates
			// before the page is left.
			ApplyEditors();
		}

		void IWizardActionPage.OnReady()
		{
			if (IsDisposed)
				return;

			gridControl.BeginUpdate();
			// The first call binds the filter list; later calls only refresh the grid from the
			// bound source.
			if (gridControl.DataSource == null)
				gridControl.DataSource = wizardModel.Filters.GetFilters();
			else
				gridControl.RefreshDataSource();
			gridControl.EndUpdate();

			// Refilling the lists can change their selections; with updating set, those changes
			// never reach the focused row.
			updating = true;
			try
			{
				cbOperator.Properties.Items.Clear();
				cbOperator.Properties.Items.AddRange(wizardModel.Filters.GetOperators());
				cbEvent.Properties.Items.Clear();
				cbEvent.Properties.Items.AddRange(wizardModel.Filters.GetFilterEvents().ToArray());
				cbComparator.Properties.Items.Clear();
				cbComparator.Properties.Items.AddRange(wizardModel.Filters.GetComparators().ToArray());
			}
			finally
			{
				updating = false;
			}
			// Add stays disabled while there is no event to choose.
			btnAdd.Enabled = cbEvent.Properties.Items.Count > 0;
			ShowFocusedRow();
		}

		/// <summary>
		/// Adds a row (operatorIndex: the place of its operator in the operator list, 0 for none)
		/// for the event (null for all events) comparing the source or field of the
		/// given name with the value; the comparator is the first one whose name matches, else the
		/// first one of the source's type. Returns the new row.
		/// </summary>
		internal FilterItem AddFilter(int operatorIndex, string eventName, string sourceName, string comparatorName, string pattern)
		{
			AddRow();
			FilterItem item = FocusedItem;
			item.Operator = wizardModel.Filters.GetOperators()[operatorIndex];
			// A null name means all events; otherwise this takes the first event of that name,
			// ignoring case and skipping the All item, or null if there is none.
			item.Event = eventName == null ? EventsListItem.All : wizardModel.Filters.GetFilterEvents().FirstOrDefault(e => !ReferenceEquals(e, EventsListItem.All) && string.Equals(((SessionEvent)e).Name, eventName, StringComparison.OrdinalIgnoreCase));
			// With a null event, GetSources gives only the predicate sources.
			item.Source = GetSources(item.Event).FirstOrDefault(s => string.Equals(s.Name, sourceName, StringComparison.OrdinalIgnoreCase) || string.Equals(SourceName(s), sourceName, StringComparison.OrdinalIgnoreCase));
			item.Comparator = GetComparators(item.Source).FirstOrDefault(c => string.Equals(c.Name, comparatorName, StringComparison.OrdinalIgnoreCase) || string.Equals(((PredicateComparator)c).Name, comparatorName, StringComparison.OrdinalIgnoreCase))
				?? GetComparators(item.Source).FirstOrDefault();
			item.Pattern = pattern;
			// Validation runs before the editors are shown, so the error label and Next already
			// reflect the new row.
			Validate(item);
			ShowFocusedRow();
			return item;
		}

		private FilterItem FocusedItem
		{
			get { return gridView.GetFocusedRow() as FilterItem; }
		}

		/// <summary>
		/// The sources of a row: the predicate sources, then the fields of its event (of every
		/// checked event for all events).
		/// </summary>
		private IEnumerable<FilterSourceItem> GetSources(EventsListItem item)
		{
			List<FilterSourceItem> sources = new List<FilterSourceItem>(wizardModel.Filters.GetSources());
			foreach (KeyValuePair<SessionEvent, IEnumerable<FilterSourceItem>> pair in wizardModel.Filters.GetEventColumns())
			{
				// With All, columns come from every event checked on the Events page; otherwise
				// they come only from the row's own event, and a null item adds none.
				if (item != null && (ReferenceEquals(item, EventsListItem.All) ? wizardModel.Events.Events.Any(e => e.Checked && e.IsSameEvent(pair.Key)) : item.IsSameEvent(pair.Key)))
				{
					// A column whose name is already listed is skipped, compared ordinally and
					// with case: if two checked events both have a field x, only the first one met
					// is shown.
					sources.AddRange(pair.Value.Where(c => !sources.Any(s => s.Name == c.Name)));
				}
			}
			return sources;
		}

		/// <summary>
		/// The comparators that can compare the source's values.
		/// </summary>
		private IEnumerable<FilterComparatorItem> GetComparators(FilterSourceItem source)
		{
			DataType type = source == null ? null : source.GetValueType();
			// Keeps every comparator when the source or its type is missing, always keeps
			// comparators with no value type, and otherwise lets DataType.CanCompare decide.
			return wizardModel.Filters.GetComparators().Where(c => type == null || !c.HasValueType() || DataType.CanCompare(type, c.GetValueType()));
		}

		private static string SourceName(FilterSourceItem source)
		{
			EventColumn column = (EventColumn)source;
			if (column != null)
				return column.Name;
			PredicateSource predicateSource = (PredicateSource)source;
			return predicateSource == null ? null : predicateSource.Name;
		}

		private void Validate(FilterItem item)
		{
			string column;
			string error;
			lbError.Text = wizardModel.Filters.ValidateFilter(item, out column, out error) ? string.Empty : error;
			gridControl.RefreshDataSource();
			// Next depends on the whole filter list, not only on this row.
			wizardModel.SetNextEnabled(wizardModel.Filters.AreFiltersValid());
		}

		private void AddRow()
		{
			// The first row gets the empty operator and later rows get And, so a new first row has
			// no joining operator.
			FilterItem item = new FilterItem
			{
				Event = EventsListItem.All,
				Operator = wizardModel.Filters.GetFilters().Count == 0 ? FilterOperatorItem.Empty : new FilterOperatorItem(Devart.SytaTor.SqlServer.Trace.Filter.PredicateOperatorName.And)
			};
			wizardModel.Filters.GetFilters().Add(item);
			gridControl.RefreshDataSource();
			gridView.FocusedRowHandle = wizardModel.Filters.GetFilters().Count - 1;
		}

		private void ShowFocusedRow()
		{
			FilterItem item = FocusedItem;
			updating = true;
			try
			{
				// With no focused row, the editors and Remove are disabled and every editor is
				// cleared.
				editorPanel.Enabled = btnRemove.Enabled = item != null;
				cbOperator.SelectedItem = item == null ? null : item.Operator ?? FilterOperatorItem.Empty;
				cbEvent.SelectedItem = item == null ? null : item.Event;
				// The source list is rebuilt for each row because the fields on offer depend on
				// the row's event.
				cbSource.Properties.Items.Clear();
				if (item != null)
					cbSource.Properties.Items.AddRange(GetSources(item.Event).ToArray());
				cbSource.SelectedItem = item == null ? null : item.Source;
				cbComparator.SelectedItem = item == null ? null : item.Comparator;
				tePattern.Text = item == null ? string.Empty : item.Pattern;
			}
			finally
			{
				updating = false;
			}
		}

		/// <summary>
		/// The editors' choices go into the focused row, which is checked again.
		/// </summary>
		private void ApplyEditors()
		{
			FilterItem item = FocusedItem;
			// Skipped while the editors are being filled or when no row is focused.
			if (updating || item == null)
				return;
			item.Operator = cbOperator.SelectedItem as FilterOperatorItem;
			item.Event = cbEvent.SelectedItem as EventsListItem;
			item.Source = cbSource.SelectedItem as FilterSourceItem;
			item.Comparator = cbComparator.SelectedItem as FilterComparatorItem;
			item.Pattern = tePattern.Text;
			Validate(item);
		}

		private void OnEditorChanged(object sender, EventArgs e)
		{
			ApplyEditors();
			// A new event changes which fields are on offer, so the editors reload; changes raised
			// during a fill skip this step.
			if (sender == cbEvent && !updating)
				ShowFocusedRow();
		}

		private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ShowFocusedRow();
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			AddRow();
			ShowFocusedRow();
			Validate(FocusedItem);
		}

		private void OnRemoveClick(object sender, EventArgs e)
		{
			FilterItem item = FocusedItem;
			if (item == null)
				return;
			wizardModel.Filters.GetFilters().Remove(item);
			gridControl.RefreshDataSource();
			ShowFocusedRow();
			wizardModel.SetNextEnabled(wizardModel.Filters.AreFiltersValid());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				WaitOverlayControl.Close(ref waitHandle);
				gridControl.Dispose();
			}
			base.Dispose(disposing);
		}

		private static ComboBoxEdit CreateCombo(string name)
		{
			ComboBoxEdit combo = new ComboBoxEdit();
			combo.Name = name;
			combo.Dock = DockStyle.Fill;
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			return combo;
		}

		private static GridColumn CreateColumn(string fieldName, string caption)
		{
			GridColumn column = new GridColumn();
			column.FieldName = fieldName;
			column.Name = fieldName;
			column.Caption = caption;
			// Grid cells are read-only; rows change only through the editors below the grid.
			column.OptionsColumn.AllowEdit = false;
			column.Visible = true;
			return column;
		}

		/// <summary>
		/// Builds the grid with five read-only columns, the labelled editor row, the Add and Remove
		/// buttons and the error label; every editor's change event goes to OnEditorChanged, and
		/// focus changes go to OnFocusedRowChanged.
		/// </summary>
		private void InitializeComponent()
		{
			groupControl = new GroupControl();
			gridControl = new GridControl();
			gridView = new ActionsGridView();
			editorPanel = new TableLayoutPanel();
			cbOperator = CreateCombo("cbOperator");
			cbEvent = CreateCombo("cbEvent");
			cbSource = CreateCombo("cbSource");
			cbComparator = CreateCombo("cbComparator");
			tePattern = new TextEdit();
			btnAdd = new SimpleButton();
			btnRemove = new SimpleButton();
			lbError = new LabelControl();
			SuspendLayout();

			gridControl.MainView = gridView;
			gridControl.Dock = DockStyle.Fill;
			gridControl.Name = "gridControl";
			gridView.GridControl = gridControl;
			gridView.Columns.AddRange(new GridColumn[]
			{
				CreateColumn("Operator", "Operator"),
				CreateColumn("Event", "Event"),
				CreateColumn("Source", "Field"),
				CreateColumn("Comparator", "Comparator"),
				CreateColumn("Pattern", "Value")
			});
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(OnFocusedRowChanged);

			tePattern.Name = "tePattern";
			tePattern.Dock = DockStyle.Fill;
			tePattern.EditValueChanged += new EventHandler(OnEditorChanged);
			cbOperator.SelectedIndexChanged += new EventHandler(OnEditorChanged);
			cbEvent.SelectedIndexChanged += new EventHandler(OnEditorChanged);
			cbSource.SelectedIndexChanged += new EventHandler(OnEditorChanged);
			cbComparator.SelectedIndexChanged += new EventHandler(OnEditorChanged);

			btnAdd.Name = "btnAdd";
			btnAdd.Text = "Add";
			btnAdd.Click += new EventHandler(OnAddClick);
			btnRemove.Name = "btnRemove";
			btnRemove.Text = "Remove";
			btnRemove.Click += new EventHandler(OnRemoveClick);

			lbError.Name = "lbError";
			lbError.Dock = DockStyle.Bottom;

			editorPanel.Name = "editorPanel";
			editorPanel.Dock = DockStyle.Bottom;
			editorPanel.AutoSize = true;
			editorPanel.ColumnCount = 5;
			editorPanel.RowCount = 2;
			editorPanel.Controls.Add(new Label { Text = "Operator", AutoSize = true }, 0, 0);
			editorPanel.Controls.Add(new Label { Text = "Event", AutoSize = true }, 1, 0);
			editorPanel.Controls.Add(new Label { Text = "Field", AutoSize = true }, 2, 0);
			editorPanel.Controls.Add(new Label { Text = "Comparator", AutoSize = true }, 3, 0);
			editorPanel.Controls.Add(new Label { Text = "Value", AutoSize = true }, 4, 0);
			editorPanel.Controls.Add(cbOperator, 0, 1);
			editorPanel.Controls.Add(cbEvent, 1, 1);
			editorPanel.Controls.Add(cbSource, 2, 1);
			editorPanel.Controls.Add(cbComparator, 3, 1);
			editorPanel.Controls.Add(tePattern, 4, 1);

			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			buttons.Controls.Add(btnAdd);
			buttons.Controls.Add(btnRemove);

			groupControl.Dock = DockStyle.Fill;
			groupControl.Name = "groupControl";
			groupControl.Text = "Set the filters of the events";
			groupControl.Controls.Add(gridControl);
			groupControl.Controls.Add(editorPanel);
			groupControl.Controls.Add(buttons);
			groupControl.Controls.Add(lbError);

			Controls.Add(groupControl);
			Name = "FiltersView";
			Size = new System.Drawing.Size(540, 380);
			ResumeLayout(false);
		}
	}
}
