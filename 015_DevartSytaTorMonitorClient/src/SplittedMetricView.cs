/*
 * Metric view adding a split orientation flag and a SplitRatio float, which is stored as given
 * without any range checks.
 */
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
  public class SplittedMetricView : MetricView
  {
    private bool vertical;
    private float splitRatio;

    public SplittedMetricView(IEventAggregator events)
      : base(events)
    { }

    public bool IsVertical
    {
      get { return vertical; }
      set { vertical = value; }
    }
    public float SplitRatio
    {
      get { return splitRatio; }
      set { splitRatio = value; }
    }
  }
}
