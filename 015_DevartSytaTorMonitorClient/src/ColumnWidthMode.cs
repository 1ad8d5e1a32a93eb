namespace Devart.SytaTor.Monitor.Client
{
  /// <summary>
  /// How column width is chosen; Auto is the default value. FitToWidth (Fit) stretches the columns
  /// to the grid's width.
  /// </summary>
  public enum ColumnWidthMode
  {
    Auto,
    BestFit,
    FitToWidth,
    Fit = FitToWidth
  }
}
