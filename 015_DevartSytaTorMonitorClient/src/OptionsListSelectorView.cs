/*
 * Selector view whose Options may start out as a binder link. InitView resolves that link against
 * each item of the bound group, collects one value per item, replaces Options with that list and
 * selects the first entry.
 */
using System;
using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
  public class OptionsListSelectorView : MetricDataSelectorView
  {
    private object options;

    public OptionsListSelectorView(IEventAggregator events)
      : base(events)
    { }

    public object Options
    {
      get { return options; }
      set { options = value; }
    }
    protected override void InitView(IMetricDataBinderGroup dataBinder)
    {
      IDataBinderGroupItemLink link = Options as IDataBinderGroupItemLink;
      if (link == null)
        return;

      List<object> options = new List<Object>(dataBinder.Items.Count);
      foreach (IMetricDataBinder item in dataBinder.Items)
      {
        link.Resolve(item);
        options.Add(((IMetricDataBinder)link).Data);
      }

      // Options is now a plain list, so a later InitView returns early at the link check.
      Options = options;
      SelectedIndex = 0;
    }
  }
}
