/*
 * Keeps the two column lists of a trace wizard page. AvailableColumns is built from the checked
 * events' columns and the checked actions, and SelectedColumns is seeded from the template's
 * checked columns. Selecting moves ActionData out of the available list into usedColumns, so
 * deselecting can return it and pruning can test selected entries against it. LoadColumns either
 * refreshes at once or runs the column provider's Load on a BackgroundWorker. Either way it ends
 * in UpdateColumns, which rebuilds with FillColumns on a new connection or an empty list and
 * otherwise reconciles with MergeColumns. The move methods reorder only SelectedColumns.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace Devart.SytaTor.SqlServer.Trace.Presenters
{
	internal class EditColumnsPresenterHelper
	{
		/// <summary>
		/// Source of the events, columns, actions, template, environment and navigation state used
		/// throughout.
		/// </summary>
		private TraceModel presenter;

		/// <summary>
		/// Captured once in the constructor; each rebuild filters it by Checked and casts the items
		/// to SessionEvent.
		/// </summary>
		private IEnumerable<EventsListItem> events;

		/// <summary>
		/// Maps each event to its column sources; indexing it with a checked event that has no
		/// entry throws KeyNotFoundException.
		/// </summary>
		private IDictionary<SessionEvent, IEnumerable<FilterSourceItem>> eventColumns;

		private IList<MyAction> actions;

		/// <summary>
		/// ActionData entries taken out of AvailableColumns because they were selected, including
		/// same-key duplicates that never reach SelectedColumns.
		/// </summary>
		private List<ActionData> usedColumns;

		/// <summary>
		/// Connection the available list was last built for; NeedsReload compares against it.
		/// </summary>
		private Devart.SytaTor.IDataConnectionSupport connectionSupport;

		private BackgroundWorker loadWorker;

		private IWizardActionPage view;

		private BindingList<ActionData> availableColumns;

		private BindingList<ColumnInfo> selectedColumns;

		/// <summary>
		/// Reads the events, the event-column map and the actions from the presenter once; later
		/// calls see changed Checked flags but keep these same collections.
		/// </summary>
		public EditColumnsPresenterHelper(TraceModel presenter)
		{
			Argument.VerifyNotNull<TraceModel>(presenter, "presenter");
			this.presenter = presenter;
			this.events = this.presenter.GetEventsModel().Events;
			this.eventColumns = this.presenter.GetColumnsProvider().GetEventColumns();
			this.actions = this.presenter.GetActionsModel().Actions;
			this.AvailableColumns = new BindingList<ActionData>();
			this.SelectedColumns = new BindingList<ColumnInfo>();
			this.usedColumns = new List<ActionData>();
			this.loadWorker = new BackgroundWorker();
			// Needed for CancelLoading: without it, BackgroundWorker.CancelAsync throws
			// InvalidOperationException.
			this.loadWorker.WorkerSupportsCancellation = true;
			this.loadWorker.DoWork += new DoWorkEventHandler(this.OnLoadWorkerDoWork);
			this.loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnLoadWorkerCompleted);
		}

		public IWizardActionPage View
		{
			get
			{
				return this.view;
			}
			set
			{
				this.view = value;
			}
		}

		public BindingList<ActionData> AvailableColumns
		{
			get
			{
				return this.availableColumns;
			}
			private set
			{
				this.availableColumns = value;
			}
		}

		public BindingList<ColumnInfo> SelectedColumns
		{
			get
			{
				return this.selectedColumns;
			}
			private set
			{
				this.selectedColumns = value;
			}
		}

		/// <summary>
		/// Does nothing unless the presenter reports a changed template. Otherwise it seeds
		/// SelectedColumns from the template before FillColumns, so FillColumns can drop seeded
		/// names absent from the new available list. A null template throws here;
		/// InitialListColumns checks for one.
		/// </summary>
		public void LoadFromTemplate()
		{
			bool flag = this.presenter.IsTemplateChanged();
			if (flag)
			{
				this.Clear();
				ProfilerTemplate template = (ProfilerTemplate)this.presenter.GetTemplateModel().GetTemplate();
				this.SetSelectedColumns(template.Columns);
				this.FillColumns(this.presenter.GetConnectionSupport());
			}
		}

		/// <summary>
		/// Replaces the whole selected list. A null entry throws after the earlier entries have
		/// already been added, so a partial list remains.
		/// </summary>
		public void SetSelectedColumns(List<XmlCheckedColumn> columns)
		{
			Argument.VerifyNotNull<List<XmlCheckedColumn>>(columns, "columns");
			BindingList<ColumnInfo> selected = this.SelectedColumns;
			selected.Clear();
			for (int i = 0; i < columns.Count; i++)
			{
				XmlCheckedColumn column = columns[i];
				bool flag = column == null;
				if (flag)
				{
					throw new InvalidOperationException("The checked column must be specified.");
				}
				// Caption comes from the environment by column name, and the type is wrapped from
				// the template's type value.
				selected.Add(new ColumnInfo(column.Name, this.presenter.GetEnvironment().GetCaption(column.Name), new DataType(column.Type)));
			}
		}

		public void LoadColumns()
		{
			// When the provider already holds its columns, the lists are updated synchronously and
			// the view is told at once, with no wait state.
			bool flag = this.presenter.GetColumnsProvider().IsLoadRequired();
			if (flag)
			{
				bool busy = this.loadWorker.IsBusy;
				if (!busy)
				{
					// A second call while loading does nothing. Navigation stays disabled until the
					// load completes.
					this.View.BeginWait();
					this.presenter.SetNavigationEnabled(false);
					this.loadWorker.RunWorkerAsync(this.presenter);
				}
			}
			else
			{
				this.UpdateColumns(this.presenter.GetConnectionSupport());
				this.View.OnReady();
			}
		}

		internal bool HasColumns()
		{
			// True only after the "Columns" page has been visited and at least one of the two
			// lists has entries.
			return this.presenter.GetVisitedPages().IsVisited("Columns") && (this.AvailableColumns.Count > 0 || this.SelectedColumns.Count > 0);
		}

		public bool NeedsReload(Devart.SytaTor.IDataConnectionSupport connectionSupport)
		{
			// Both sides are typed as an interface, so this is a reference comparison: the same
			// connection object with a non-empty list means no reload. After Clear the count is
			// zero, so a reload follows.
			return this.connectionSupport != connectionSupport || this.AvailableColumns.Count == 0;
		}

		public void CancelLoading()
		{
			bool busy = this.loadWorker.IsBusy;
			if (busy)
			{
				// Only requests cancellation. DoWork checks the flag after Load returns, so the
				// load itself is not interrupted.
				this.loadWorker.CancelAsync();
			}
		}

		public bool IsLoading()
		{
			return this.loadWorker.IsBusy;
		}

		private void UpdateColumns(Devart.SytaTor.IDataConnectionSupport connectionSupport)
		{
			bool flag = this.NeedsReload(connectionSupport);
			if (flag)
			{
				this.FillColumns(connectionSupport);
			}
			else
			{
				this.MergeColumns();
			}
		}

		/// <summary>
		/// Rebuilds AvailableColumns from scratch: first one entry per column of each checked
		/// event, in event order, then one per checked action. It then reconciles this list with
		/// any existing selection.
		/// </summary>
		public void FillColumns(Devart.SytaTor.IDataConnectionSupport connectionSupport)
		{
			Argument.VerifyNotNull<Devart.SytaTor.IDataConnectionSupport>(connectionSupport, "connectionSupport");
			this.connectionSupport = connectionSupport;
			this.AvailableColumns.Clear();
			IEnumerable<SessionEvent> enumerable = from e in this.events
			where e.Checked
			select (SessionEvent)e;
			foreach (SessionEvent key in enumerable)
			{
				foreach (FilterSourceItem field in this.eventColumns[key])
				{
					// A null column source casts to null and is skipped.
					EventColumn eventColumn = (EventColumn)field;
					bool flag = eventColumn != null;
					if (flag)
					{
						this.AvailableColumns.Add(new ActionData(key, eventColumn, this.presenter.GetEnvironment()));
					}
				}
			}
			IEnumerable<MyAction> enumerable2 = from @as in this.actions
			where @as.Checked
			select @as;
			foreach (MyAction node in enumerable2)
			{
				EventAction action = (EventAction)node;
				bool flag2 = action != null;
				if (flag2)
				{
					this.AvailableColumns.Add(new ActionData(action, this.presenter.GetEnvironment()));
				}
			}
			bool flag3 = this.SelectedColumns.Count > 0;
			if (flag3)
			{
				// usedColumns is rebuilt only when something is selected. With nothing selected it
				// keeps whatever it held.
				this.usedColumns.Clear();
				for (int i = this.SelectedColumns.Count - 1; i >= 0; i--)
				{
					ColumnInfo selected = this.SelectedColumns[i];
					// Keeps only selected columns that still appear among the rebuilt available
					// columns. The walk runs backward so RemoveAt does not shift entries still to
					// be visited. The lambda compares with the == operator, so the result depends
					// on how ActionData and ColumnInfo define equality.
					bool flag4 = this.AvailableColumns.FirstOrDefault(c => c == selected) == null;
					if (flag4)
					{
						this.SelectedColumns.RemoveAt(i);
					}
				}
				// Every available entry matching a surviving selection moves to usedColumns, so a
				// selected column is not offered twice.
				for (int k = this.AvailableColumns.Count - 1; k >= 0; k--)
				{
					ActionData column = this.AvailableColumns[k];
					bool flag5 = this.SelectedColumns.FirstOrDefault(s => column == s) != null;
					if (flag5)
					{
						this.AvailableColumns.RemoveAt(k);
						this.usedColumns.Add(column);
					}
				}
			}
		}

		/// <summary>
		/// Drops columns whose event or action is no longer checked, in both the available and used
		/// lists. It then removes selected columns that no longer match anything in usedColumns.
		/// Nothing runs when both the available and used lists are empty.
		/// </summary>
		public void RemoveUncheckedColumns()
		{
			int num = this.AvailableColumns.Count + this.usedColumns.Count;
			bool flag = num == 0;
			if (!flag)
			{
				SessionEvent[] checkedEvents = (from e in this.events
				where e.Checked
				select (SessionEvent)e).ToArray<SessionEvent>();
				for (int i = this.AvailableColumns.Count - 1; i >= 0; i--)
				{
					ActionData column = this.AvailableColumns[i];
					bool flag2 = !column.IsAction() && checkedEvents.Count(ev => column.BelongsTo(ev)) == 0;
					if (flag2)
					{
						// Removes every available entry sharing the unchecked column's event. Each
						// removal below i shifts the outer position down by one to keep it on the
						// same element.
						for (int k = this.AvailableColumns.Count - 1; k >= 0; k--)
						{
							ActionData other = this.AvailableColumns[k];
							bool flag3 = column.HasSameEvent(other);
							if (flag3)
							{
								this.AvailableColumns.RemoveAt(k);
								if (k < i)
								{
									i--;
								}
							}
						}
						this.usedColumns.RemoveAll(c => c.HasSameEvent(column));
					}
				}
				for (int l = this.usedColumns.Count - 1; l >= 0; l--)
				{
					ActionData column = this.usedColumns[l];
					bool flag4 = !column.IsAction() && checkedEvents.Count(ev => column.BelongsTo(ev)) == 0;
					if (flag4)
					{
						this.usedColumns.Remove(column);
					}
				}
				EventAction[] checkedActions = (from a in this.actions
				where a.Checked
				select (EventAction)a).ToArray<EventAction>();
				for (int n = this.AvailableColumns.Count - 1; n >= 0; n--)
				{
					ActionData column = this.AvailableColumns[n];
					bool flag5 = column.IsAction() && checkedActions.Count(action => column.BelongsTo(action)) == 0;
					if (flag5)
					{
						this.AvailableColumns.RemoveAt(n);
					}
				}
				for (int i = this.usedColumns.Count - 1; i >= 0; i--)
				{
					ActionData column = this.usedColumns[i];
					bool flag6 = column.IsAction() && checkedActions.Count(action => column.BelongsTo(action)) == 0;
					if (flag6)
					{
						this.usedColumns.RemoveAt(i);
					}
				}
				// Runs last, so a selection whose used counterpart was just dropped disappears
				// too.
				for (int q = this.SelectedColumns.Count - 1; q >= 0; q--)
				{
					ColumnInfo selected = this.SelectedColumns[q];
					bool flag7 = this.usedColumns.Count(c => c == selected) == 0;
					if (flag7)
					{
						this.SelectedColumns.RemoveAt(q);
					}
				}
			}
		}

		/// <summary>
		/// Reconciles the lists with the current checks without dropping unaffected selections.
		/// Columns of unchecked events and actions are removed. Newly checked events and actions,
		/// having nothing in either list yet, get fresh entries, and at the end any selection
		/// without a used counterpart is dropped. Nothing runs when both lists are empty.
		/// </summary>
		public void MergeColumns()
		{
			int num = this.AvailableColumns.Count + this.SelectedColumns.Count;
			bool flag = num == 0;
			if (!flag)
			{
				// Snapshot of the checked events paired with their column sources, reused by every
				// step below.
				List<KeyValuePair<SessionEvent, IEnumerable<FilterSourceItem>>> list = new List<KeyValuePair<SessionEvent, IEnumerable<FilterSourceItem>>>();
				foreach (SessionEvent current in from e in this.events
				where e.Checked
				select (SessionEvent)e)
				{
					list.Add(new KeyValuePair<SessionEvent, IEnumerable<FilterSourceItem>>(current, this.eventColumns[current]));
				}
				for (int i = this.AvailableColumns.Count - 1; i >= 0; i--)
				{
					ActionData column = this.AvailableColumns[i];
					bool flag2 = !column.IsAction() && list.Count(pair => column.BelongsTo(pair.Key)) == 0;
					if (flag2)
					{
						for (int k = this.AvailableColumns.Count - 1; k >= 0; k--)
						{
							ActionData other = this.AvailableColumns[k];
							bool flag3 = column.HasSameEvent(other);
							if (flag3)
							{
								this.AvailableColumns.RemoveAt(k);
								if (k < i)
								{
									i--;
								}
							}
						}
						this.usedColumns.RemoveAll(c => c.HasSameEvent(column));
					}
				}
				for (int l = this.usedColumns.Count - 1; l >= 0; l--)
				{
					ActionData column = this.usedColumns[l];
					bool flag4 = !column.IsAction() && list.Count(pair => column.BelongsTo(pair.Key)) == 0;
					if (flag4)
					{
						this.usedColumns.Remove(column);
					}
				}
				foreach (KeyValuePair<SessionEvent, IEnumerable<FilterSourceItem>> current2 in list)
				{
					KeyValuePair<SessionEvent, IEnumerable<FilterSourceItem>> entry = current2;
					// An event is treated as new only when neither list holds any of its columns,
					// so events already shown are never duplicated.
					bool flag5 = this.AvailableColumns.Count(c => c.BelongsTo(entry.Key)) == 0 && this.usedColumns.Count(c => c.BelongsTo(entry.Key)) == 0;
					if (flag5)
					{
						foreach (FilterSourceItem current3 in entry.Value)
						{
							EventColumn eventColumn = (EventColumn)current3;
							bool flag6 = eventColumn != null;
							if (flag6)
							{
								ActionData columnItem = new ActionData(entry.Key, eventColumn, this.presenter.GetEnvironment());
								// A new column whose name is already selected (ordinal,
								// case-sensitive) goes to usedColumns, so the existing selection
								// keeps a counterpart and survives the final prune.
								bool flag7 = this.SelectedColumns.Count(s => string.Equals(s.GetName(), eventColumn.Name, StringComparison.Ordinal)) == 0;
								if (flag7)
								{
									this.AvailableColumns.Add(columnItem);
								}
								else
								{
									this.usedColumns.Add(columnItem);
								}
							}
						}
					}
				}
				MyAction[] checkedActions = (from a in this.actions
				where a.Checked
				select a).ToArray<MyAction>();
				for (int i = this.AvailableColumns.Count - 1; i >= 0; i--)
				{
					ActionData column = this.AvailableColumns[i];
					bool flag8 = column.IsAction() && checkedActions.Count(node => column.BelongsTo((EventAction)node)) == 0;
					if (flag8)
					{
						this.AvailableColumns.RemoveAt(i);
					}
				}
				for (int q = this.usedColumns.Count - 1; q >= 0; q--)
				{
					ActionData column = this.usedColumns[q];
					bool flag9 = column.IsAction() && checkedActions.Count(node => column.BelongsTo((EventAction)node)) == 0;
					if (flag9)
					{
						this.usedColumns.RemoveAt(q);
					}
				}
				foreach (MyAction current4 in checkedActions)
				{
					EventAction action = (EventAction)current4;
					// An action column is added only for a non-null checked action with no entry
					// in either list.
					bool flag10 = action != null && this.AvailableColumns.Count(c => c.BelongsTo(action)) == 0 && this.usedColumns.Count(c => c.BelongsTo(action)) == 0;
					if (flag10)
					{
						this.AvailableColumns.Add(new ActionData(action, this.presenter.GetEnvironment()));
					}
				}
				for (int num2 = this.SelectedColumns.Count - 1; num2 >= 0; num2--)
				{
					ColumnInfo selected = this.SelectedColumns[num2];
					bool flag11 = this.usedColumns.Count(c => c == selected) == 0;
					if (flag11)
					{
						this.SelectedColumns.RemoveAt(num2);
					}
				}
			}
		}

		/// <summary>
		/// Moves a column from available to selected. With withRelated and an action column, every
		/// action column moves. With withRelated and an event column, every column of the same
		/// event moves, and other entries sharing a key with one of them go to usedColumns only.
		/// Without withRelated, every entry with the same key goes to usedColumns and the passed
		/// column itself is appended once.
		/// </summary>
		public void SelectColumn(ActionData column, bool withRelated)
		{
			BindingList<ActionData> bindingList = this.AvailableColumns;
			BindingList<ColumnInfo> bindingList2 = this.SelectedColumns;
			bool flag = withRelated;
			if (flag)
			{
				bool flag2 = column.IsAction();
				if (flag2)
				{
					for (int i = bindingList.Count - 1; i >= 0; i--)
					{
						ActionData item = bindingList[i];
						bool flag3 = item.IsAction();
						if (flag3)
						{
							bindingList.RemoveAt(i);
							this.usedColumns.Add(item);
							bindingList2.Add(item);
						}
					}
				}
				else
				{
					// Walking backward fills this list in reverse of the available order, so the
					// related columns are appended to SelectedColumns in that reversed order; the
					// action branch above behaves the same way.
					List<ActionData> list = new List<ActionData>();
					for (int j = bindingList.Count - 1; j >= 0; j--)
					{
						ActionData item = bindingList[j];
						bool flag4 = !column.HasSameEvent(item);
						if (!flag4)
						{
							bindingList.RemoveAt(j);
							this.usedColumns.Add(item);
							list.Add(item);
						}
					}
					for (int k = bindingList.Count - 1; k >= 0; k--)
					{
						ActionData item = bindingList[k];
						bool flag5 = list.Find(c => string.Equals(c.GetKey(), item.GetKey(), StringComparison.Ordinal)) != null;
						if (flag5)
						{
							bindingList.RemoveAt(k);
							this.usedColumns.Add(item);
						}
					}
					foreach (ActionData item in list)
					{
						bindingList2.Add(item);
					}
				}
			}
			else
			{
				for (int index = bindingList.Count - 1; index >= 0; index--)
				{
					ActionData item = bindingList[index];
					bool flag6 = string.Equals(item.GetKey(), column.GetKey(), StringComparison.Ordinal);
					if (flag6)
					{
						bindingList.RemoveAt(index);
						this.usedColumns.Add(item);
					}
				}
				bindingList2.Add(column);
			}
		}

		/// <summary>
		/// Moves every available entry to the selection, adding one SelectedColumns entry per
		/// distinct key; same-key duplicates go only to usedColumns.
		/// </summary>
		public void SelectAll()
		{
			bool flag = this.AvailableColumns.Count == 0;
			if (!flag)
			{
				BindingList<ActionData> bindingList = this.AvailableColumns;
				BindingList<ColumnInfo> bindingList2 = this.SelectedColumns;
				for (int i = bindingList.Count - 1; i >= 0; i--)
				{
					ActionData item = bindingList[i];
					bindingList.RemoveAt(i);
					this.usedColumns.Add(item);
					for (int j = bindingList.Count - 1; j >= 0; j--)
					{
						ActionData other = bindingList[j];
						bool flag2 = string.Equals(item.GetKey(), other.GetKey(), StringComparison.Ordinal);
						if (flag2)
						{
							bindingList.RemoveAt(j);
							this.usedColumns.Add(other);
							// Each outer step removes its own item first, so nothing remains above
							// i. Every inner match therefore lies below i and shifts it down by
							// one.
							i--;
						}
					}
					bindingList2.Add(item);
				}
			}
		}

		/// <summary>
		/// Returns each used entry equal to the column, by the == operator between ActionData and
		/// ColumnInfo, to AvailableColumns, then removes the column from the selection.
		/// </summary>
		public void DeselectColumn(ColumnInfo column)
		{
			BindingList<ActionData> bindingList = this.AvailableColumns;
			for (int i = this.usedColumns.Count - 1; i >= 0; i--)
			{
				ActionData item = this.usedColumns[i];
				bool flag = item == column;
				if (flag)
				{
					this.usedColumns.RemoveAt(i);
					bindingList.Add(item);
				}
			}
			this.SelectedColumns.Remove(column);
		}

		/// <summary>
		/// Moves all used entries back in their stored order, then empties both the used and
		/// selected lists. Nothing happens when usedColumns is already empty.
		/// </summary>
		public void DeselectAll()
		{
			bool flag = this.usedColumns.Count == 0;
			if (!flag)
			{
				BindingList<ActionData> bindingList = this.AvailableColumns;
				for (int i = 0; i < this.usedColumns.Count; i++)
				{
					ActionData item = this.usedColumns[i];
					bindingList.Add(item);
				}
				this.usedColumns.Clear();
				this.SelectedColumns.Clear();
			}
		}

		/// <summary>
		/// Returns the new index, or -1 when index is 0 or negative. Without a target, index 3
		/// moves to 2 and 2 is returned. With a target, the item is inserted at target after its
		/// removal, and the original index is returned.
		/// </summary>
		public int MoveUp(int index, int target = -1)
		{
			bool flag = index > 0;
			int result;
			if (flag)
			{
				ColumnInfo item = this.SelectedColumns[index];
				this.SelectedColumns.RemoveAt(index);
				bool flag2 = target < 0;
				if (flag2)
				{
					target = (index = index - 1);
				}
				this.SelectedColumns.Insert(target, item);
				result = index;
			}
			else
			{
				result = -1;
			}
			return result;
		}

		public int MoveDown(int index, int target = -1)
		{
			// Requires the item not to be last. For example, index 1 of 4 without a target is
			// removed and reinserted at 2, and 2 is returned.
			bool flag = index >= 0 && this.SelectedColumns.Count - 1 > index;
			int result;
			if (flag)
			{
				ColumnInfo item = this.SelectedColumns[index];
				this.SelectedColumns.RemoveAt(index);
				bool flag2 = target < 0;
				if (flag2)
				{
					target = (index = index + 1);
				}
				this.SelectedColumns.Insert(target, item);
				result = index;
			}
			else
			{
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Picks the direction by comparing positions; equal positions return -1 and change
		/// nothing.
		/// </summary>
		public int Move(int index, int target)
		{
			bool flag = index < target;
			int result;
			if (flag)
			{
				result = this.MoveDown(index, target);
			}
			else
			{
				bool flag2 = index > target;
				if (flag2)
				{
					result = this.MoveUp(index, target);
				}
				else
				{
					result = -1;
				}
			}
			return result;
		}

		/// <summary>
		/// Leaves connectionSupport as it is; the empty available list alone makes NeedsReload
		/// true.
		/// </summary>
		internal void Clear()
		{
			this.AvailableColumns.Clear();
			this.SelectedColumns.Clear();
			this.usedColumns.Clear();
		}

		private void OnLoadWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			this.presenter.GetColumnsProvider().Load(this.presenter.GetConnectionSupport());
			// Records cancellation only after Load has finished, so a cancelled run still
			// completes its load.
			e.Cancel = ((BackgroundWorker)sender).CancellationPending;
		}

		private void OnLoadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A cancelled run, or one finishing after the presenter closed, leaves the wait state
			// and the disabled navigation as they are.
			bool cancelled = e.Cancelled;
			if (!cancelled)
			{
				bool flag = this.presenter.IsClosed();
				if (!flag)
				{
					this.View.EndWait();
					bool flag2 = e.Error == null;
					if (flag2)
					{
						this.UpdateColumns(this.presenter.GetConnectionSupport());
						this.View.OnReady();
						this.presenter.SetNavigationEnabled(true);
					}
					else
					{
						// On a load error the lists are not touched; navigation is re-enabled so
						// the user can leave the page.
						this.presenter.ShowError(this.View, e.Error);
						this.presenter.SetNavigationEnabled(true);
					}
				}
			}
		}

		#region As the Columns page and the wizard's loader name it

		/// <summary>
		/// These members forward to the ones above under other names and add no behaviour, except
		/// InitialListColumns.
		/// </summary>
		public IWizardActionPage GetSessionEditor()
		{
			return this.View;
		}

		public void SetSessionEditor(IWizardActionPage value)
		{
			this.View = value;
		}

		/// <summary>
		/// Makes the view the one told when the columns are loaded; with none, the Columns page
		/// takes the part when it is made.
		/// </summary>
		public void AddObserver(IWizardActionPage observer)
		{
			this.View = observer;
		}

		public BindingList<ColumnInfo> TraceColumns
		{
			get { return this.SelectedColumns; }
		}

		public BindingList<ActionData> CustomColumns
		{
			get { return this.AvailableColumns; }
		}

		public BindingList<ColumnInfo> GetListColumns()
		{
			return this.SelectedColumns;
		}

		public BindingList<ActionData> GetSchemaTree()
		{
			return this.AvailableColumns;
		}

		internal bool HasDataColumns()
		{
			return this.HasColumns();
		}

		public void CheckColumns()
		{
			this.LoadColumns();
		}

		/// <summary>
		/// Rebuilds the lists from the chosen template when it has changed.
		/// </summary>
		public void ResetColumnsDelayed()
		{
			this.LoadFromTemplate();
		}

		/// <summary>
		/// Puts back the chosen template's columns.
		/// </summary>
		public void InitialListColumns()
		{
			// Unlike LoadFromTemplate, this runs whether or not the template changed. It tolerates
			// a null template, leaving the selection empty and filling only the available list.
			this.Clear();
			ProfilerTemplate template = (ProfilerTemplate)this.presenter.GetTemplateModel().GetTemplate();
			if (template != null)
			{
				this.SetSelectedColumns(template.Columns);
			}
			this.FillColumns(this.presenter.GetConnectionSupport());
		}

		public void MoveRightOneColumn(ActionData column, bool withRelated)
		{
			this.SelectColumn(column, withRelated);
		}

		public void MoveRightAllColumns()
		{
			this.SelectAll();
		}

		public void MoveLeftOneColumn(ColumnInfo column)
		{
			this.DeselectColumn(column);
		}

		public void MoveLeftAllColumns()
		{
			this.DeselectAll();
		}

		public int GetMoveUpIndex(int index, int target)
		{
			return this.MoveUp(index, target);
		}

		public int GetMoveDownIndex(int index, int target)
		{
			return this.MoveDown(index, target);
		}

		public int MoveColumns(int index, int target)
		{
			return this.Move(index, target);
		}

		#endregion
	}
}
