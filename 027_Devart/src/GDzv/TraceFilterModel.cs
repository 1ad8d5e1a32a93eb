/*
 * Keeps the state behind the trace wizard's Filters page: the rows being edited, plus the
 * predicate sources, comparators and per-event columns the server offers for them. Refresh decides
 * what to load. A different connection or an empty list starts the load worker, which reads
 * sources, comparators and columns. Otherwise rows of unchecked events are dropped, and only
 * missing columns are read on the columns worker. Both completed handlers end the view's wait, set
 * Next from the rows' validity and tell the view it is ready. The view must be set before Refresh,
 * which calls it.
 */
using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
  internal class TraceFilterModel
  {
    /// <summary>
    /// Owning wizard model. It supplies the connection, events, environment and template, and takes
    /// the Next-button and error calls.
    /// </summary>
    private TraceModel presenter;
    /// <summary>
    /// The connection that sources and comparators were last read from. IsReloadRequired compares
    /// it by reference.
    /// </summary>
    private IDataConnectionSupport loadedConnection;
    private BackgroundWorker loadWorker;
    private BackgroundWorker columnsWorker;
    private IWizardActionPage view;
    private IList<FilterSourceItem> sources;
    /// <summary>
    /// Filterable columns per session event, cached so each event's columns are read once. Code
    /// here only adds entries.
    /// </summary>
    private IDictionary<SessionEvent, IEnumerable<FilterSourceItem>> eventColumns;
    private IList<FilterComparatorItem> comparators;
    /// <summary>
    /// Rows as bound to the grid. Order matters, because an event's first row and the list's first
    /// all-events row are validated as chain openers.
    /// </summary>
    private BindingList<FilterItem> filters;

    public IEnumerable<EventsListItem> Events { get; private set; }

    public TraceFilterModel(TraceModel presenter)
    {
      Argument.VerifyNotNull(presenter, nameof (presenter));
      this.presenter = presenter;
      this.Events = (IEnumerable<EventsListItem>) this.presenter.Events.Events;
      this.SetSources((IList<FilterSourceItem>) new List<FilterSourceItem>());
      this.SetEventColumns((IDictionary<SessionEvent, IEnumerable<FilterSourceItem>>) new Dictionary<SessionEvent, IEnumerable<FilterSourceItem>>());
      this.SetComparators((IList<FilterComparatorItem>) new List<FilterComparatorItem>());
      this.SetFilters(new BindingList<FilterItem>());
      this.GetFilters().AllowNew = true;
      this.GetFilters().AllowRemove = true;
      this.GetFilters().AllowEdit = true;
      this.loadWorker = new BackgroundWorker();
      // Lets Cancel call CancelAsync. DoWork reads CancellationPending only after loading, so a
      // cancel marks the run cancelled rather than stopping the read midway.
      this.loadWorker.WorkerSupportsCancellation = true;
      this.loadWorker.DoWork += new DoWorkEventHandler(this.OnLoadWorkerDoWork);
      this.loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnLoadWorkerCompleted);
      this.columnsWorker = new BackgroundWorker();
      this.columnsWorker.WorkerSupportsCancellation = true;
      this.columnsWorker.DoWork += new DoWorkEventHandler(this.OnColumnsWorkerDoWork);
      this.columnsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnColumnsWorkerCompleted);
    }

    public IList<FilterSourceItem> GetSources() => this.sources;

    private void SetSources(IList<FilterSourceItem> value) => this.sources = value;

    public IDictionary<SessionEvent, IEnumerable<FilterSourceItem>> GetEventColumns() => this.eventColumns;

    private void SetEventColumns(IDictionary<SessionEvent, IEnumerable<FilterSourceItem>> value) => this.eventColumns = value;

    public IList<FilterComparatorItem> GetComparators() => this.comparators;

    private void SetComparators(IList<FilterComparatorItem> value) => this.comparators = value;

    public BindingList<FilterItem> GetFilters() => this.filters;

    private void SetFilters(BindingList<FilterItem> value) => this.filters = value;

    public IWizardActionPage GetView() => this.view;

    public void SetView(IWizardActionPage value) => this.view = value;

    /// <summary>
    /// Replaces every row with the template's predicates when the wizard uses a template. Without
    /// one, the rows are left as they are.
    /// </summary>
    public void LoadFromTemplate()
    {
      if (!this.presenter.UseTemplate)
        return;
      this.GetFilters().Clear();
      // Events without predicates add no rows; every other event the server has turns its
      // predicate list into one row per predicate.
      foreach (XmlEvent encapsulatedObject in ((ProfilerTemplate) this.presenter.Properties.GetTemplate()).Session.Events)
      {
        if (encapsulatedObject.Predicates != null && encapsulatedObject.Predicates.Count > 0)
        {
          EventsListItem eventItem = this.presenter.Events.FindEvent(encapsulatedObject);
          // An event that the server lacks is left out with its predicates.
          if (eventItem != null)
            this.AddPredicates(encapsulatedObject.Predicates, eventItem);
        }
      }
    }

    /// <summary>
    /// An empty list counts as valid. Otherwise each row must have passed its last Validate call,
    /// so a row that was never validated blocks Next.
    /// </summary>
    public bool AreFiltersValid() => this.GetFilters().Count == 0 || this.GetFilters().All<FilterItem>(f => f.IsValid());

    /// <summary>
    /// Turns one event's flat predicate list into rows. An operator element sets the operator of
    /// the row being built. Each predicate element fills in that row's source, comparator and
    /// pattern, adds the row, and starts a fresh row for the same event. For NOT, a, AND, b this
    /// gives row a with NOT and row b with AND. An operator with nothing after it is dropped.
    /// </summary>
    public void AddPredicates(List<XmlBase> predicates, EventsListItem eventViewModel)
    {
      Argument.VerifyNotNull(predicates, nameof (predicates));
      Argument.VerifyNotNull(eventViewModel, nameof (eventViewModel));
      FilterItem filter = new FilterItem();
      filter.Event = eventViewModel;
      foreach (XmlBase xmlBase in predicates)
      {
        if (!(xmlBase is XmlPredicateOperator predicateOperator))
        {
          XmlPredicate xmlPredicate = xmlBase as XmlPredicate;
          // A column source becomes an EventColumn item and anything else a PredicateSource item.
          // After a metadata load, RebindFilters swaps these for the loaded items that match.
          if (xmlPredicate.Source is XmlEventColumn)
            filter.Source = new FilterSourceItem(new EventColumn((XmlEventColumn) xmlPredicate.Source), this.presenter.Environment);
          else
            filter.Source = new FilterSourceItem(new PredicateSource(xmlPredicate.Source as XmlPredicateSource), this.presenter.Environment);
          filter.Comparator = new FilterComparatorItem(new PredicateComparator(xmlPredicate.Comparator), this.presenter.Environment);
          filter.Pattern = xmlPredicate.Pattern;
          // Rows are added without validation, so AreFiltersValid is false until ValidateFilter
          // passes for each of them.
          this.GetFilters().Add(filter);
          filter = new FilterItem();
          filter.Event = eventViewModel;
        }
        else
          filter.Operator = new FilterOperatorItem(FilterOperatorItem.Parse(predicateOperator.Name));
      }
    }

    /// <summary>
    /// Next follows this row's result alone: a passing row enables it and a failing one disables
    /// it, whatever state the other rows are in.
    /// </summary>
    public bool ValidateFilter(FilterItem filter, out string column, out string error)
    {
      Argument.VerifyNotNull(filter, nameof (filter));
      if (this.ValidateFilterPosition(filter, out column, out error))
      {
        this.presenter.SetNextEnabled(true);
        return true;
      }
      this.presenter.SetNextEnabled(false);
      return false;
    }

    /// <summary>
    /// A different connection object, or an empty source or comparator list, forces a full metadata
    /// load.
    /// </summary>
    public bool IsReloadRequired(IDataConnectionSupport connectionSupport) => !object.ReferenceEquals((object) this.loadedConnection, (object) connectionSupport) || this.GetSources().Count == 0 || this.GetComparators().Count == 0;

    internal bool HasFilters() => this.presenter.Engine.HasPageView("Filters") && this.GetFilters().Count > 0;

    /// <summary>
    /// Does nothing while the matching worker is busy, so repeated calls never start a second run.
    /// With the worker idle, it puts the view into its wait state and disables Next until the
    /// completed handler runs.
    /// </summary>
    public void Refresh()
    {
      if (this.IsReloadRequired(this.presenter.Connection))
      {
        if (this.loadWorker.IsBusy)
          return;
        this.GetView().BeginWait();
        this.presenter.SetNextEnabled(false);
        this.loadWorker.RunWorkerAsync();
      }
      else
      {
        // Rows of events unchecked since the last visit are dropped before the code decides
        // whether columns are needed.
        this.RemoveUncheckedEventFilters();
        if (this.IsColumnsLoadRequired())
        {
          if (this.columnsWorker.IsBusy)
            return;
          this.GetView().BeginWait();
          this.presenter.SetNextEnabled(false);
          this.columnsWorker.RunWorkerAsync();
        }
        else
          this.UpdateState();
      }
    }

    /// <summary>
    /// Columns are needed when the cache is empty or when some checked event has no entry. For
    /// example, checking one more event after a load makes this true for that event alone.
    /// </summary>
    public bool IsColumnsLoadRequired() => this.GetEventColumns().Count == 0 || this.Events.Where<EventsListItem>(evnt => evnt.Checked).Any<EventsListItem>(this.IsColumnsMissing);

    /// <summary>
    /// Opens the connection when it is closed, then reads columns only for checked events not yet
    /// cached.
    /// </summary>
    public void LoadEventColumns(IDataConnectionSupport connectionSupport)
    {
      Argument.VerifyNotNull(connectionSupport, nameof (connectionSupport));
      if (!connectionSupport.IsOpen)
        connectionSupport.Open();
      this.LoadColumns(new ExtendedEventsHelper(connectionSupport));
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift rows still to be visited. Rows of the all-events
    /// item are always kept. Any other row stays only if a checked event IsSameEvent as its own.
    /// </summary>
    public void RemoveUncheckedEventFilters()
    {
      if (this.GetFilters().Count == 0)
        return;
      List<EventsListItem> list = this.Events.Where<EventsListItem>(evnt => evnt.Checked).ToList<EventsListItem>();
      for (int index = this.GetFilters().Count - 1; index >= 0; --index)
      {
        FilterItem f = this.GetFilters()[index];
        if (f.Event == null)
          this.GetFilters().RemoveAt(index);
        else if (!object.ReferenceEquals((object) f.Event, (object) EventsListItem.All) && list.FindIndex((Predicate<EventsListItem>) (e => e.IsSameEvent(f.Event))) < 0)
          this.GetFilters().RemoveAt(index);
      }
    }

    /// <summary>
    /// The all-events choice is offered, first in the list, only when some event is checked; with
    /// none checked the list is empty.
    /// </summary>
    public List<EventsListItem> GetFilterEvents()
    {
      List<EventsListItem> list = this.Events.Where<EventsListItem>(evnt => evnt.Checked).ToList<EventsListItem>();
      if (list.Count > 0)
        list.Insert(0, EventsListItem.All);
      return list;
    }

    /// <summary>
    /// Empty comes first as the no-operator choice. It is the only shared item, since every call
    /// builds the others anew.
    /// </summary>
    public FilterOperatorItem[] GetOperators() => new FilterOperatorItem[6]
    {
      FilterOperatorItem.Empty,
      new FilterOperatorItem(PredicateOperatorName.Not),
      new FilterOperatorItem(PredicateOperatorName.And),
      new FilterOperatorItem(PredicateOperatorName.Or),
      new FilterOperatorItem(PredicateOperatorName.AndNot),
      new FilterOperatorItem(PredicateOperatorName.OrNot)
    };

    /// <summary>
    /// Only requests cancellation. Running loads finish, and their completed handlers see Cancelled
    /// and return without ending the view's wait.
    /// </summary>
    public void Cancel()
    {
      if (this.loadWorker.IsBusy)
        this.loadWorker.CancelAsync();
      if (!this.columnsWorker.IsBusy)
        return;
      this.columnsWorker.CancelAsync();
    }

    public bool IsBusy()
    {
      if (!this.loadWorker.IsBusy)
        return this.columnsWorker.IsBusy;
      return true;
    }

    private void UpdateState()
    {
      if (this.AreFiltersValid())
        this.presenter.SetNextEnabled(true);
      else
        this.presenter.SetNextEnabled(false);
      this.GetView().OnReady();
    }

    /// <summary>
    /// Decides whether a row opens a chain, which lets it have no operator or NOT. A row that is
    /// not its event's first always follows another row. The first all-events row opens only when
    /// it is the list's first row. The first row of any other event opens unless an all-events row
    /// comes earlier. For rows All, A, A, only the All row opens; both A rows need an operator
    /// other than NOT.
    /// </summary>
    private bool ValidateFilterPosition(FilterItem filter, out string column, out string error)
    {
      // Reads rows through presenter.Filters. If no row there has this row's event, First throws.
      TraceFilterModel model = this.presenter.Filters;
      FilterItem firstEventFilter = model.GetFilters().Where<FilterItem>(f => object.ReferenceEquals((object) f.Event, (object) filter.Event)).ToArray<FilterItem>().First<FilterItem>();
      if (!object.ReferenceEquals((object) firstEventFilter, (object) filter))
        return filter.Validate(false, out column, out error);
      if (object.ReferenceEquals((object) firstEventFilter.Event, (object) EventsListItem.All))
        return object.ReferenceEquals((object) model.GetFilters().First<FilterItem>(), (object) filter) ? filter.Validate(true, out column, out error) : filter.Validate(false, out column, out error);
      int filterIndex = model.GetFilters().IndexOf(filter);
      int allEventsIndex = -1;
      for (int index = 0; index < model.GetFilters().Count; ++index)
      {
        if (object.ReferenceEquals((object) model.GetFilters()[index].Event, (object) EventsListItem.All))
        {
          allEventsIndex = index;
          break;
        }
      }
      if (allEventsIndex >= 0 && filterIndex > allEventsIndex)
        return filter.Validate(false, out column, out error);
      return filter.Validate(true, out column, out error);
    }

    /// <summary>
    /// Runs on the load worker. It records the connection before reading, refills sources and
    /// comparators sorted by name, then fills in the missing columns.
    /// </summary>
    private void LoadMetadata(IDataConnectionSupport connectionSupport)
    {
      Argument.VerifyNotNull(connectionSupport, nameof (connectionSupport));
      this.loadedConnection = connectionSupport;
      ExtendedEventsHelper loader = new ExtendedEventsHelper(connectionSupport);
      if (!connectionSupport.IsOpen)
        connectionSupport.Open();
      IList<FilterSourceItem> sourceList = this.GetSources();
      sourceList.Clear();
      foreach (PredicateSource source in loader.GetPredicateSources().OrderBy<PredicateSource, string>(p => p.Name))
        sourceList.Add(new FilterSourceItem(source, this.presenter.Environment));
      IList<FilterComparatorItem> comparatorList = this.GetComparators();
      comparatorList.Clear();
      foreach (PredicateComparator comparator in loader.GetPredicateCompares().OrderBy<PredicateComparator, string>(c => c.Name))
        comparatorList.Add(new FilterComparatorItem(comparator, this.presenter.Environment));
      this.LoadColumns(loader);
    }

    /// <summary>
    /// Reads only checked events that have no cache entry, and reuses Columns an event already
    /// holds. Readonly columns are left out and the rest sorted by name. ToArray fixes the result,
    /// so later enumeration does not rerun the query.
    /// </summary>
    private void LoadColumns(ExtendedEventsHelper loader)
    {
      IDictionary<SessionEvent, IEnumerable<FilterSourceItem>> dictionary = this.GetEventColumns();
      foreach (SessionEvent eventViewModel in this.Events.Where<EventsListItem>(e => e.Checked).Select<EventsListItem, SessionEvent>(e => (SessionEvent) e))
      {
        if (!dictionary.ContainsKey(eventViewModel))
        {
          if (eventViewModel.Columns == null)
            loader.LoadColumns(eventViewModel);
          IEnumerable<FilterSourceItem> columns = eventViewModel.Columns.Where<EventColumn>(f => f.ColumnType != "readonly").OrderBy<EventColumn, string>(f => f.Name).Select<EventColumn, FilterSourceItem>(this.CreateSourceItem);
          dictionary.Add(eventViewModel, columns.ToArray<FilterSourceItem>());
        }
      }
    }

    /// <summary>
    /// After a metadata load, points each row's event, source and comparator at the newly loaded
    /// objects, and drops rows whose event is no longer checked. A source or comparator with no
    /// match becomes null, so the row's next Validate fails on that column.
    /// </summary>
    private void RebindFilters()
    {
      if (this.GetFilters().Count == 0)
        return;
      List<EventsListItem> list = this.Events.Where<EventsListItem>(evnt => evnt.Checked).ToList<EventsListItem>();
      if (list.Count == 0)
      {
        this.GetFilters().Clear();
      }
      else
      {
        for (int index = this.GetFilters().Count - 1; index >= 0; --index)
        {
          FilterItem filter = this.GetFilters()[index];
          if (filter.Event == null)
          {
            this.GetFilters().RemoveAt(index);
          }
          else
          {
            // A row of the shared all-events item, which is in no list of events, stays with it.
            bool allEvents = object.ReferenceEquals((object) filter.Event, (object) EventsListItem.All);
            int eventIndex = list.FindIndex((Predicate<EventsListItem>) (e => allEvents || e.IsSameEvent(filter.Event)));
            if (eventIndex < 0)
            {
              this.GetFilters().RemoveAt(index);
            }
            else
            {
              // A row takes the checked list's item for its event, and the column lookup below
              // keys on that item.
              if (!allEvents)
                filter.Event = list[eventIndex];
              if (filter.Source != null)
              {
                // The cast yields null for a predicate-source item, which is then matched by
                // package and name. A column matches by name alone: an all-events row searches
                // every checked event's columns, and any other row searches only its own event's
                // columns.
                EventColumn column = (EventColumn) filter.Source;
                if (column == null)
                {
                  PredicateSource source = (PredicateSource) filter.Source;
                  filter.Source = this.GetSources().FirstOrDefault<FilterSourceItem>(s =>
                  {
                    PredicateSource candidate = (PredicateSource) s;
                    return candidate != null && string.Equals(candidate.PackageName, source.PackageName, StringComparison.Ordinal) && string.Equals(candidate.Name, source.Name, StringComparison.Ordinal);
                  });
                }
                else
                  filter.Source = (allEvents ? list.SelectMany<EventsListItem, FilterSourceItem>(e => this.GetEventColumns()[(SessionEvent) e]) : this.GetEventColumns()[(SessionEvent) filter.Event]).FirstOrDefault<FilterSourceItem>(s =>
                  {
                    EventColumn candidate = (EventColumn) s;
                    return candidate != null && string.Equals(candidate.Name, column.Name, StringComparison.Ordinal);
                  });
              }
              if (filter.Comparator != null)
              {
                PredicateComparator comparator = (PredicateComparator) filter.Comparator;
                filter.Comparator = this.GetComparators().FirstOrDefault<FilterComparatorItem>(c => string.Equals(((PredicateComparator) c).PackageName, comparator.PackageName, StringComparison.Ordinal) && string.Equals(((PredicateComparator) c).Name, comparator.Name, StringComparison.Ordinal));
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Exceptions thrown here reach the completed handler as e.Error.
    /// </summary>
    private void OnLoadWorkerDoWork(object sender, DoWorkEventArgs e)
    {
      this.LoadMetadata(this.presenter.Connection);
      e.Cancel = ((BackgroundWorker) sender).CancellationPending;
    }

    /// <summary>
    /// Returns early on cancel, or while the wizard is closing. On success it rebinds rows before
    /// UpdateState, which overrides the SetNextEnabled(true) just before it with the rows'
    /// validity.
    /// </summary>
    private void OnLoadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Cancelled || this.presenter.IsClosing)
        return;
      this.GetView().EndWait();
      if (e.Error == null)
      {
        this.RebindFilters();
        this.presenter.SetNextEnabled(true);
        this.UpdateState();
      }
      else
        this.presenter.ShowError(this.GetView(), e.Error);
    }

    private void OnColumnsWorkerDoWork(object sender, DoWorkEventArgs e)
    {
      this.LoadEventColumns(this.presenter.Connection);
      e.Cancel = ((BackgroundWorker) sender).CancellationPending;
    }

    /// <summary>
    /// Same steps as the load handler but without rebinding, because sources and comparators did
    /// not change.
    /// </summary>
    private void OnColumnsWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Cancelled || this.presenter.IsClosing)
        return;
      this.GetView().EndWait();
      if (e.Error == null)
      {
        this.presenter.SetNextEnabled(true);
        this.UpdateState();
      }
      else
        this.presenter.ShowError(this.GetView(), e.Error);
    }

    private bool IsColumnsMissing(EventsListItem eventViewModel) => !this.GetEventColumns().ContainsKey((SessionEvent) eventViewModel);

    private FilterSourceItem CreateSourceItem(EventColumn column) => new FilterSourceItem(column, this.presenter.Environment);

    /// <summary>
    /// Gets the view told when the filter lists are loaded.
    /// </summary>
    public IWizardActionPage View => this.GetView();

    public BindingList<FilterItem> Filters => this.GetFilters();

    /// <summary>
    /// Makes the view the one told when the lists are loaded; with none, the Filters page takes
    /// the part when it is made.
    /// </summary>
    public void AddObserver(IWizardActionPage observer)
    {
      this.SetView(observer);
    }

    /// <summary>
    /// Loads the sources, comparators and columns the filters need.
    /// </summary>
    public void TryApplyFiltersFromXmlTemplate() => this.Refresh();

    /// <summary>
    /// Whether columns of checked events are still to be read.
    /// </summary>
    public bool IsLoadRequired() => this.IsColumnsLoadRequired();

    /// <summary>
    /// Loads columns on the caller's thread rather than on a worker.
    /// </summary>
    public void Load(IDataConnectionSupport connectionSupport) => this.LoadEventColumns(connectionSupport);
  }
}
