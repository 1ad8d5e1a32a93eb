namespace Devart.SytaTor.Monitor.Client
{
  /// <summary>
  /// How column width is chosen; Auto is the default value.
  /// </summary>
  public enum ColumnWidthMode
  {
    Auto,
    BestFit
  }
}
