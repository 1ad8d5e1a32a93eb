/*
 * Metric view with a color index and a point count; NumberOfPoints defaults to 10, and the copy
 * constructor copies both.
 */
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
  public class SingleValueMetricView : MetricView
  {
    private int colorIndex;
    private int numberOfPoints;

    public SingleValueMetricView(IEventAggregator events)
      : base(events)
    {
      NumberOfPoints = 10;
    }

    public SingleValueMetricView(SingleValueMetricView view)
      : base(view)
    {
      ColorIndex = view.ColorIndex;
      NumberOfPoints = view.NumberOfPoints;
      // The Title getter unwraps a binder, so the copy stores the binder's current value instead
      // of the binder itself.
      Title = view.Title;
    }

    #region Properties
    public int ColorIndex
    {
      get { return colorIndex; }
      set { colorIndex = value; }
    }
    public int NumberOfPoints
    {
      get { return numberOfPoints; }
      set { numberOfPoints = value; }
    }
    #endregion
  }
}
