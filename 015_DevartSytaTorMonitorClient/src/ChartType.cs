namespace Devart.SytaTor.Monitor.Client
{
  /// <summary>
  /// Sets the specified charts.
  /// </summary>
  public enum ChartType
  {
    /// <summary>
    /// Area chart.
    /// </summary>
    Area = 0,
    /// <summary>
    /// Bar chart.
    /// </summary>
    Bar = 1,
    /// <summary>
    /// Line chart, drawn as an area chart.
    /// </summary>
    Line = Area,
    /// <summary>
    /// Area chart of one series.
    /// </summary>
    OneArea = Area,
  }
}
