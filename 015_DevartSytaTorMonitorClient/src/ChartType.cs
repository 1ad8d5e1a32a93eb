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
  }
}
