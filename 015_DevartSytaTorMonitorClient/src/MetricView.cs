/*
 * Base class for a tree of metric views. Setting MetricId subscribes the view to
 * MetricDataMonitorEvent. Published data with a matching id is posted to the
 * SynchronizationContext captured at construction, then fed into InternalData when that is an
 * IMetricDataBinder, which raises DataUpdated. After MonitorStoppedEvent fires, later data is
 * dropped. Clone calls the runtime type's copy constructor, which clones data, title and children
 * recursively.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
  public class MetricView : IMetricView, ICloneable, IDisposable
  {
    readonly IEventAggregator events;
    /// <summary>
    /// Captured on the constructing thread; incoming metric data is posted back to it before the
    /// view is touched.
    /// </summary>
    readonly SynchronizationContext synchContext;
    object title;
    string metricId;
    SubscriptionToken dataMonitorToken;
    List<IMetricView> views;
    /// <summary>
    /// Keyed and sorted by action Id; SetAction uses Add, so a second action with the same Id
    /// throws ArgumentException.
    /// </summary>
    SortedList<int, IMetricViewAction> actions;
    /// <summary>
    /// Set by MonitorStoppedEvent and never cleared here, so a stopped view ignores all later data.
    /// </summary>
    bool stopMonitor;
    bool borderVisible;
    string name;
    IMetricView parent;
    EventHandler changed;
    EventHandler<IMetricDataUpdatedEventArgs> dataUpdated;
    object data;

    public MetricView(IEventAggregator events)
    {
      this.events = events;
      synchContext = SynchronizationContext.Current;
      this.events.GetEvent<MonitorStoppedEvent>().Subscribe(OnMonitorStopped);
    }

    /// <summary>
    /// Data and title are cloned when ICloneable, otherwise shared; assigning MetricId gives the
    /// copy its own subscription. Actions, Name and the stop flag are not copied, and children are
    /// cloned and reparented through AddView.
    /// </summary>
    public MetricView(MetricView view) : this(view.events)
    {
      InternalData = CopyProperty(view.InternalData);
      title = CopyProperty(view.title);
      BorderVisible = view.BorderVisible;
      this.MetricId = view.MetricId;

      if (view.views != null)
      {
        foreach (IMetricView child in view.views)
        {
          if (child is ICloneable cloneable)
            AddView((IMetricView)cloneable.Clone());
          else
            throw new NotSupportedException("Cannot clone view because one or more children don't implement ICloneable!");
        }
      }
    }

    public bool BorderVisible
    {
      get { return borderVisible; }
      set { borderVisible = value; }
    }

    public bool HasChildren
    {
      // False both when no child was ever added (views is null) and when the list is empty.
      get { return views?.Count > 0; }
    }

    public IEnumerable<IMetricView> Views
    {
      // Null until the first AddView, so callers must check before enumerating.
      get { return views; }
    }

    public void AddView(IMetricView view)
    {
      if (views == null)
        views = new List<IMetricView>();

      views.Add(view);
      view.Parent = this;
    }

    public void OnChanged()
    {
      changed?.Invoke(this, EventArgs.Empty);
    }

    public void OnDataUpdated(IMetricDataUpdatedEventArgs args)
    {
      dataUpdated?.Invoke(this, args);
    }

    public object Data
    {
      // Returns the binder's current data when InternalData is an IMetricDataBinder, otherwise the
      // stored object itself.
      get { return GetValue(InternalData); }
      set { InternalData = value; }
    }

    public string MetricId
    {
      get { return metricId; }
      set
      {
        // Dropping the old token first keeps a view at one subscription; a null or empty id leaves
        // it unsubscribed.
        if (dataMonitorToken != null)
          events.GetEvent<MetricDataMonitorEvent>().Unsubscribe(dataMonitorToken);

        metricId = value;
        dataMonitorToken = string.IsNullOrEmpty(metricId)
          ? null
          : events.GetEvent<MetricDataMonitorEvent>().Subscribe(OnMetricDataPublished);
      }
    }

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    public IMetricView Parent
    {
      get { return parent; }
      set { parent = value; }
    }

    public object Title
    {
      get { return GetValue(title); }
      set { title = value; }
    }

    private void OnMetricDataPublished(EventArgs<IMetricData> o)
    {
      // Every subscriber receives every metric's data, so only a matching id goes on; a null Value
      // never matches because a subscribed view has a non-empty id.
      if (o.Value?.MetricId == MetricId)
      {
        SendOrPostCallback callback = delegate
        {
          UpdateViewLocal(o.Value);
        };

        // Post is asynchronous, so the stop flag is checked when the callback runs, not here.
        synchContext.Post(callback, null);
      }
    }

    private void OnMonitorStopped(EventArgs<bool> obj)
    {
      stopMonitor = true;
    }

    public event EventHandler Changed
    {
      add { CombineHandler(ref changed, value); }
      remove { RemoveHandler(ref changed, value); }
    }

    public event EventHandler<IMetricDataUpdatedEventArgs> DataUpdated
    {
      add { CombineHandler(ref dataUpdated, value); }
      remove { RemoveHandler(ref dataUpdated, value); }
    }

    /// <summary>
    /// Lock-free add: if another thread changes the field from A to B between the read and
    /// CompareExchange, the exchange returns B, which differs from A, so the loop recombines
    /// starting from B.
    /// </summary>
    private static void CombineHandler<T>(ref T handler, T value) where T : class
    {
      T current = handler;
      T previous;
      do
      {
        previous = current;
        T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
        current = Interlocked.CompareExchange(ref handler, combined, previous);
      }
      while ((object)current != (object)previous);
    }

    private static void RemoveHandler<T>(ref T handler, T value) where T : class
    {
      T current = handler;
      T previous;
      do
      {
        previous = current;
        T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
        current = Interlocked.CompareExchange(ref handler, remaining, previous);
      }
      while ((object)current != (object)previous);
    }

    public IMetricViewAction GetAction(int id)
    {
      // Returns null both when no action was ever set and when the id is absent.
      if (actions == null || !actions.TryGetValue(id, out IMetricViewAction action))
        return null;

      return action;
    }

    /// <summary>
    /// Lazily yields links in order: own data, title, each child's links depth-first, then the
    /// subclass-specific ones.
    /// </summary>
    public IEnumerable<IDataBinderGroupItemLink> GetPropertyLinks()
    {
      if (InternalData is IDataBinderGroupItemLink link)
        yield return link;

      if (title is IDataBinderGroupItemLink titleLink)
        yield return titleLink;

      if (HasChildren)
      {
        foreach (IMetricView view in views)
        {
          IEnumerable<IDataBinderGroupItemLink> propertyList = view.GetPropertyLinks();
          if (propertyList == null)
            continue;

          foreach (IDataBinderGroupItemLink item in propertyList)
            yield return item;
        }
      }

      IEnumerable<IDataBinderGroupItemLink> childLinks = GetSpecificPropertyLinks();
      if (childLinks != null)
      {
        foreach (IDataBinderGroupItemLink item in childLinks)
          yield return item;
      }
    }

    public void SetAction(IMetricViewAction action)
    {
      actions = actions ?? new SortedList<int, IMetricViewAction>();
      actions.Add(action.Id, action);
    }

    public void Update()
    {
      // Only publishes a request for the current id; the view changes only when matching data
      // arrives through the monitor subscription.
      events.GetEvent<MetricDataRequestEvent>().Publish(new EventArgs<string>(metricId));
    }

    public object Clone()
    {
      // Picks the constructor taking this instance, so every subclass that is cloned needs a
      // constructor accepting its own type.
      return Activator.CreateInstance(GetType(), this);
    }

    protected IList<IMetricView> Children
    {
      get { return views; }
    }

    protected object InternalData
    {
      get { return data; }
      private set { data = value; }
    }

    protected static object CopyProperty(object property)
    {
      if (!(property is ICloneable cloneable))
        return property;

      return cloneable.Clone();
    }

    public virtual Size MinSize
    {
      get { return Size.Empty; }
    }

    /// <summary>
    /// Depth-first search returning the first non-default value; a genuine default, such as 0 for
    /// int, is skipped as if absent. Every child must be a MetricView, or the foreach cast throws.
    /// </summary>
    protected T GetChildViewProperty<T, TView>(Func<TView, T> getPropertyFunc) where TView : MetricView
    {
      T val;

      if (views != null)
      {
        foreach (MetricView view in views)
        {
          val = view is TView textView
            ? getPropertyFunc(textView)
            : view.GetChildViewProperty(getPropertyFunc);

          if (!Equals(val, default(T)))
            return val;
        }
      }

      return default(T);
    }

    protected virtual IEnumerable<IDataBinderGroupItemLink> GetSpecificPropertyLinks()
    {
      return null;
    }

    protected static object GetValue(object value)
    {
      return !(value is IMetricDataBinder binder) ? value : binder.Data;
    }

    protected virtual bool UpdateData(IMetricData metricData)
    {
      // False when InternalData is not a binder, so UpdateViewLocal raises no DataUpdated.
      IMetricDataBinder binder = InternalData as IMetricDataBinder;
      binder?.Update(metricData);
      return binder != null;
    }

    public virtual void Dispose()
    {
      if (dataMonitorToken != null)
        events.GetEvent<MetricDataMonitorEvent>().Unsubscribe(OnMetricDataPublished);

      if (HasChildren)
      {
        foreach (IMetricView view in views)
        {
          if (view is IDisposable disposable)
            disposable.Dispose();
        }
      }
    }

    public override string ToString()
    {
      return metricId ?? base.ToString();
    }

    private void UpdateViewLocal(IMetricData metricData)
    {
      // Checked here, on the context thread, because the stop event can arrive after the callback
      // was posted.
      if (stopMonitor)
        return;

      if (UpdateData(metricData))
        OnDataUpdated(new MetricDataUpdatedEventArgs());
    }
  }
}
