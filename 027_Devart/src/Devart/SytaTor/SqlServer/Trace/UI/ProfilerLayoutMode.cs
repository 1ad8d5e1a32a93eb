using GDzv;
using DevExpress.XtraBars;
using Devart.SytaTor.SqlServer.Trace.Filter;

namespace Devart.SytaTor.SqlServer.Trace.UI
{
  /// <summary>
  /// Selects which panes the profiler shows.
  /// </summary>
  public enum ProfilerLayoutMode
  {
    /// <summary>
    /// Editor only layout mode.
    /// </summary>
    EditorMode = 0,
    /// <summary>
    /// Property window only layout mode.
    /// </summary>
    PropertyMode = 1,
    /// <summary>
    /// Editor and Property window layout mode.
    /// </summary>
    FullMode = 2
  }
}
