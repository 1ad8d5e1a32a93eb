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
  /// <summary>
  /// Holds the filter rows of a trace session together with the sources, comparators and per-event
  /// columns they pick from, and loads those lists on two background workers.
  /// </summary>
  internal class TraceFilterModel
  {
    private asd2 presenter;
    private IDataConnectionSupport loadedConnection;
    private BackgroundWorker loadWorker;
    private BackgroundWorker columnsWorker;
    private asow view;
    private IList<FilterSourceItem> sources;
    private IDictionary<DsQG, IEnumerable<FilterSourceItem>> eventColumns;
    private IList<FilterComparatorItem> comparators;
    private BindingList<FilterItem> filters;

    public IEnumerable<csHP> Events { get; private set; }

    public TraceFilterModel(asd2 presenter)
    {
      Argument.VerifyNotNull(presenter, nameof (presenter));
      this.presenter = presenter;
      // Events comes from the presenter once here; later code reads each event's Checked flag at
      // call time, so toggling events needs no rebinding of this list.
      this.Events = (IEnumerable<csHP>) this.presenter.IsBY().Events;
      this.SetSources((IList<FilterSourceItem>) new List<FilterSourceItem>());
      this.SetEventColumns((IDictionary<DsQG, IEnumerable<FilterSourceItem>>) new Dictionary<DsQG, IEnumerable<FilterSourceItem>>());
      this.SetComparators((IList<FilterComparatorItem>) new List<FilterComparatorItem>());
      this.SetFilters(new BindingList<FilterItem>());
      // The grid edits this list directly, so adding, removing and editing rows are all allowed.
      this.GetFilters().AllowNew = true;
      this.GetFilters().AllowRemove = true;
      this.GetFilters().AllowEdit = true;
      this.loadWorker = new BackgroundWorker();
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

    public IDictionary<DsQG, IEnumerable<FilterSourceItem>> GetEventColumns() => this.eventColumns;

    private void SetEventColumns(IDictionary<DsQG, IEnumerable<FilterSourceItem>> value) => this.eventColumns = value;

    public IList<FilterComparatorItem> GetComparators() => this.comparators;

    private void SetComparators(IList<FilterComparatorItem> value) => this.comparators = value;

    public BindingList<FilterItem> GetFilters() => this.filters;

    private void SetFilters(BindingList<FilterItem> value) => this.filters = value;

    public asow GetView() => this.view;

    public void SetView(asow value) => this.view = value;

    public void LoadFromTemplate()
    {
      // Nothing is cleared when the guard fails, so existing rows survive a skipped template load.
      if (!this.presenter.tsB0())
        return;
      this.GetFilters().Clear();
      // Events without predicates add no rows; every other event turns its predicate list into one
      // row per predicate.
      foreach (XmlEvent encapsulatedObject in ((ProfilerTemplate) this.presenter.WsBH().tsYw()).Session.Events)
      {
        if (encapsulatedObject.Predicates != null && encapsulatedObject.Predicates.Count > 0)
        {
          csHP csHp = this.presenter.IsBY().AsHW(encapsulatedObject);
          this.AddPredicates(encapsulatedObject.Predicates, csHp);
        }
      }
    }

    /// <summary>
    /// An empty filter list counts as valid. Otherwise this reads the flag set by each row's last
    /// Validate call and does not validate again.
    /// </summary>
    public bool AreFiltersValid() => this.GetFilters().Count == 0 || this.GetFilters().All<FilterItem>((Func<FilterItem, bool>) (f => f.IsValid()));

    /// <summary>
    /// Walks a flat predicate list in which an operator entry sets the Operator of the next
    /// predicate row. For example, [A, AND, B] gives a row for A with no operator and a row for B
    /// with AND.
    /// </summary>
    public void AddPredicates(List<XmlBase> predicates, csHP eventViewModel)
    {
      Argument.VerifyNotNull(predicates, nameof (predicates));
      Argument.VerifyNotNull(eventViewModel, nameof (eventViewModel));
      FilterItem filter = new FilterItem();
      filter.Event = eventViewModel;
      foreach (XmlBase xmlBase in predicates)
      {
        // Any entry that is not an operator is cast to XmlPredicate with "as", so an entry of
        // another type ends up null at the next line.
        if (!(xmlBase is XmlPredicateOperator predicateOperator))
        {
          XmlPredicate xmlPredicate = xmlBase as XmlPredicate;
          if (xmlPredicate.Source is XmlEventColumn)
            filter.Source = new FilterSourceItem(new gsQl((XmlEventColumn) xmlPredicate.Source), this.presenter.rsBl());
          else
            filter.Source = new FilterSourceItem(new IsVE(xmlPredicate.Source as XmlPredicateSource), this.presenter.rsBl());
          filter.Comparator = new FilterComparatorItem(new SsVM(xmlPredicate.Comparator), this.presenter.rsBl());
          filter.Pattern = xmlPredicate.Pattern;
          // The row is added only once its predicate is reached; a trailing operator with no
          // predicate after it is dropped.
          this.GetFilters().Add(filter);
          // A fresh row per predicate keeps the operator of one row from carrying over into the
          // next.
          filter = new FilterItem();
          filter.Event = eventViewModel;
        }
        else
          filter.Operator = new FilterOperatorItem(FilterOperatorItem.Parse(predicateOperator.Name));
      }
    }

    public bool ValidateFilter(FilterItem filter, out string column, out string error)
    {
      Argument.VerifyNotNull(filter, nameof (filter));
      // The presenter's flag follows the result of the row being checked, whatever state the other
      // rows are in.
      if (this.ValidateFilterPosition(filter, out column, out error))
      {
        this.presenter.Tsdb(true);
        return true;
      }
      this.presenter.Tsdb(false);
      return false;
    }

    /// <summary>
    /// A reload is needed when the connection is a different instance, compared by reference, or
    /// when either list is still empty after a cancelled or failed load.
    /// </summary>
    public bool IsReloadRequired(IDataConnectionSupport connectionSupport) => !object.ReferenceEquals((object) this.loadedConnection, (object) connectionSupport) || this.GetSources().Count == 0 || this.GetComparators().Count == 0;

    internal bool HasFilters() => this.presenter.wsde().CsLU("Filters") && this.GetFilters().Count > 0;

    public void Refresh()
    {
      if (this.IsReloadRequired(this.presenter.osBC()))
      {
        // A load already running is left to finish and no second one is queued, so this call does
        // nothing until it completes.
        if (this.loadWorker.IsBusy)
          return;
        this.GetView().BeginWait();
        this.presenter.Tsdb(false);
        this.loadWorker.RunWorkerAsync();
      }
      else
      {
        // Rows of unchecked events are removed before the column check, so no row keeps a source
        // the columns map may not hold.
        this.RemoveUncheckedEventFilters();
        if (this.IsColumnsLoadRequired())
        {
          if (this.columnsWorker.IsBusy)
            return;
          this.GetView().BeginWait();
          this.presenter.Tsdb(false);
          this.columnsWorker.RunWorkerAsync();
        }
        else
          this.UpdateState();
      }
    }

    /// <summary>
    /// The columns map only grows, so this turns true only when it is empty or a checked event has
    /// no entry yet.
    /// </summary>
    public bool IsColumnsLoadRequired() => this.GetEventColumns().Count == 0 || this.Events.Where<csHP>((Func<csHP, bool>) (evnt => evnt.Checked)).Any<csHP>(new Func<csHP, bool>(this.IsColumnsMissing));

    public void LoadEventColumns(IDataConnectionSupport connectionSupport)
    {
      Argument.VerifyNotNull(connectionSupport, nameof (connectionSupport));
      if (!connectionSupport.IsOpen)
        connectionSupport.Open();
      this.LoadColumns(new Isog(connectionSupport));
    }

    public void RemoveUncheckedEventFilters()
    {
      if (this.GetFilters().Count == 0)
        return;
      // Only checked events are kept. The shared all-events item is always kept even though it is
      // not in this list.
      List<csHP> list = this.Events.Where<csHP>((Func<csHP, bool>) (evnt => evnt.Checked)).ToList<csHP>();
      // Going backwards keeps the indexes still to be visited valid while rows are removed.
      for (int index = this.GetFilters().Count - 1; index >= 0; --index)
      {
        FilterItem f = this.GetFilters()[index];
        if (f.Event == null)
          this.GetFilters().RemoveAt(index);
        else if (!object.ReferenceEquals((object) f.Event, (object) csHP.ushh) && list.FindIndex((Predicate<csHP>) (e => e.zsHz(f.Event))) < 0)
          this.GetFilters().RemoveAt(index);
      }
    }

    public List<csHP> GetFilterEvents()
    {
      List<csHP> list = this.Events.Where<csHP>((Func<csHP, bool>) (evnt => evnt.Checked)).ToList<csHP>();
      // The all-events item goes first, and only when at least one event is checked, so with
      // nothing checked there is no choice at all.
      if (list.Count > 0)
        list.Insert(0, csHP.ushh);
      return list;
    }

    /// <summary>
    /// The order here is the order the operators appear in the editor, with the empty choice first.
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
        this.presenter.Tsdb(true);
      else
        this.presenter.Tsdb(false);
      this.GetView().OnReady();
    }

    /// <summary>
    /// The first row of each event may have no operator or NOT, and every later row needs a binary
    /// operator. Rows of a specific event that come after the first all-events row also count as
    /// later rows.
    /// </summary>
    private bool ValidateFilterPosition(FilterItem filter, out string column, out string error)
    {
      TraceFilterModel model = this.presenter.FsBk();
      // Finds the first row of this event by list order; the rows are read from the presenter's
      // model.
      FilterItem firstEventFilter = ((IEnumerable<FilterItem>) model.GetFilters().Where<FilterItem>((Func<FilterItem, bool>) (f => object.ReferenceEquals((object) f.Event, (object) filter.Event))).ToArray<FilterItem>()).First<FilterItem>();
      if (!object.ReferenceEquals((object) firstEventFilter, (object) filter))
        return filter.Validate(false, out column, out error);
      // For the all-events item, only the very first row of the whole list counts as first.
      if (object.ReferenceEquals((object) firstEventFilter.Event, (object) csHP.ushh))
        return object.ReferenceEquals((object) model.GetFilters().First<FilterItem>(), (object) filter) ? filter.Validate(true, out column, out error) : filter.Validate(false, out column, out error);
      int filterIndex = model.GetFilters().IndexOf(filter);
      int allEventsIndex = -1;
      for (int index = 0; index < model.GetFilters().Count; ++index)
      {
        if (object.ReferenceEquals((object) model.GetFilters()[index].Event, (object) csHP.ushh))
        {
          allEventsIndex = index;
          break;
        }
      }
      if (allEventsIndex >= 0 && filterIndex > allEventsIndex)
        return filter.Validate(false, out column, out error);
      return filter.Validate(true, out column, out error);
    }

    private void LoadMetadata(IDataConnectionSupport connectionSupport)
    {
      Argument.VerifyNotNull(connectionSupport, nameof (connectionSupport));
      // The connection is recorded before loading, so a load that fails still makes
      // IsReloadRequired see it as current; the retry then hinges on the lists being empty.
      this.loadedConnection = connectionSupport;
      Isog loader = new Isog(connectionSupport);
      if (!connectionSupport.IsOpen)
        connectionSupport.Open();
      IList<FilterSourceItem> sourceList = this.GetSources();
      // Both lists are cleared and refilled in name order, so the old items go away and rows need
      // RebindFilters afterwards.
      sourceList.Clear();
      foreach (IsVE isVe in (IEnumerable<IsVE>) ((IEnumerable<IsVE>) loader.cso1()).OrderBy<IsVE, string>((Func<IsVE, string>) (p => p.Name)))
        sourceList.Add(new FilterSourceItem(isVe, this.presenter.rsBl()));
      IList<FilterComparatorItem> comparatorList = this.GetComparators();
      comparatorList.Clear();
      foreach (SsVM ssVm in (IEnumerable<SsVM>) ((IEnumerable<SsVM>) loader.Fsoj()).OrderBy<SsVM, string>((Func<SsVM, string>) (c => c.Name)))
        comparatorList.Add(new FilterComparatorItem(ssVm, this.presenter.rsBl()));
      this.LoadColumns(loader);
    }

    private void LoadColumns(Isog loader)
    {
      IDictionary<DsQG, IEnumerable<FilterSourceItem>> dictionary = this.GetEventColumns();
      foreach (DsQG eventViewModel in this.Events.Where<csHP>((Func<csHP, bool>) (e => e.Checked)).Select<csHP, DsQG>((Func<csHP, DsQG>) (e => (DsQG) e)))
      {
        if (!dictionary.ContainsKey(eventViewModel))
        {
          if (eventViewModel.Columns == null)
            loader.esoc(eventViewModel);
          // Columns whose type reads "readonly" are left out, and the rest are sorted by name.
          IEnumerable<FilterSourceItem> columns = ((IEnumerable<gsQl>) ((IEnumerable<gsQl>) eventViewModel.Columns).Where<gsQl>((Func<gsQl, bool>) (f => f.QsQr() != "readonly")).OrderBy<gsQl, string>((Func<gsQl, string>) (f => f.Name))).Select<gsQl, FilterSourceItem>(new Func<gsQl, FilterSourceItem>(this.CreateSourceItem));
          // The columns are copied into an array here, so the map holds a fixed set and not a
          // query that runs again later.
          dictionary.Add(eventViewModel, (IEnumerable<FilterSourceItem>) columns.ToArray<FilterSourceItem>());
        }
      }
    }

    /// <summary>
    /// After a reload, each row is pointed at the new event, source and comparator objects that
    /// match by name. If no match is found the value becomes null and the row fails validation.
    /// </summary>
    private void RebindFilters()
    {
      if (this.GetFilters().Count == 0)
        return;
      List<csHP> list = this.Events.Where<csHP>((Func<csHP, bool>) (evnt => evnt.Checked)).ToList<csHP>();
      if (list.Count == 0)
      {
        this.GetFilters().Clear();
      }
      else
      {
        // Goes backwards so that removing a row does not skip the one after it.
        for (int index = this.GetFilters().Count - 1; index >= 0; --index)
        {
          FilterItem filter = this.GetFilters()[index];
          if (filter.Event == null)
          {
            this.GetFilters().RemoveAt(index);
          }
          else
          {
            int eventIndex = list.FindIndex((Predicate<csHP>) (e => e.zsHz(filter.Event)));
            if (eventIndex < 0)
            {
              this.GetFilters().RemoveAt(index);
            }
            else
            {
              filter.Event = list[eventIndex];
              if (filter.Source != null)
              {
                // A null result means the source is a predicate source and not an event column.
                gsQl column = (gsQl) filter.Source;
                if (column == null)
                {
                  IsVE source = (IsVE) filter.Source;
                  filter.Source = this.GetSources().FirstOrDefault<FilterSourceItem>((Func<FilterSourceItem, bool>) (s =>
                  {
                    IsVE candidate = (IsVE) s;
                    return candidate != null && string.Equals(candidate.usVS(), source.usVS(), StringComparison.Ordinal) && string.Equals(candidate.Name, source.Name, StringComparison.Ordinal);
                  }));
                }
                else
                  filter.Source = this.GetEventColumns()[(DsQG) filter.Event].FirstOrDefault<FilterSourceItem>((Func<FilterSourceItem, bool>) (s =>
                  {
                    gsQl candidate = (gsQl) s;
                    return candidate != null && string.Equals(candidate.Name, column.Name, StringComparison.Ordinal);
                  }));
              }
              if (filter.Comparator != null)
              {
                SsVM comparator = (SsVM) filter.Comparator;
                filter.Comparator = this.GetComparators().FirstOrDefault<FilterComparatorItem>((Func<FilterComparatorItem, bool>) (c => string.Equals(((SsVM) c).ksV3(), comparator.ksV3(), StringComparison.Ordinal) && string.Equals(((SsVM) c).Name, comparator.Name, StringComparison.Ordinal)));
              }
            }
          }
        }
      }
    }

    private void OnLoadWorkerDoWork(object sender, DoWorkEventArgs e)
    {
      this.LoadMetadata(this.presenter.osBC());
      // The work is not cut short on cancel; cancellation is only reported after loading ends.
      e.Cancel = ((BackgroundWorker) sender).CancellationPending;
    }

    private void OnLoadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // A cancelled run, or one the presenter reports through Hsdv, leaves the view alone and does
      // not call EndWait.
      if (e.Cancelled || this.presenter.Hsdv())
        return;
      this.GetView().EndWait();
      if (e.Error == null)
      {
        this.RebindFilters();
        this.presenter.Tsdb(true);
        this.UpdateState();
      }
      else
        this.presenter.osdi(this.GetView(), e.Error);
    }

    private void OnColumnsWorkerDoWork(object sender, DoWorkEventArgs e)
    {
      this.LoadEventColumns(this.presenter.osBC());
      e.Cancel = ((BackgroundWorker) sender).CancellationPending;
    }

    private void OnColumnsWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if (e.Cancelled || this.presenter.Hsdv())
        return;
      this.GetView().EndWait();
      if (e.Error == null)
      {
        this.presenter.Tsdb(true);
        this.UpdateState();
      }
      else
        this.presenter.osdi(this.GetView(), e.Error);
    }

    private bool IsColumnsMissing(csHP eventViewModel) => !this.GetEventColumns().ContainsKey((DsQG) eventViewModel);

    private FilterSourceItem CreateSourceItem(gsQl column) => new FilterSourceItem(column, this.presenter.rsBl());
  }
}
