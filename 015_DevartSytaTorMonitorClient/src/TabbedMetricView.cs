/*
 * Metric view that adds nothing to MetricView beyond its own type.
 */
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
  public class TabbedMetricView : MetricView
  {
    public TabbedMetricView(IEventAggregator events)
      : base(events)
    { }
  }
}
