using Devart.SytaTor.SqlServer.Profiler;

namespace Devart.SytaTor.QueryProfiler.SqlServer
{
  /// <summary>
  /// Notifies subscribers about changes of the execution plan diagram.
  /// </summary>
  internal class InternalSqlProfilerResultServerVersionDependentDataDiagramBuilder
  {
    /// <summary>
    /// Occurs when the execution plan diagram is changed.
    /// </summary>
    public event System.EventHandler<SqlProfilerResultDiagramBuilderArgs> ExecutionPlanChanged;

    /// <summary>
    /// Raises the <see cref="ExecutionPlanChanged"/> event.
    /// </summary>
    /// <param name="e">An object that contains the event data.</param>
    public void OnExecutionPlanChanged(SqlProfilerResultDiagramBuilderArgs e)
    {
      // The null-conditional call raises nothing when there are no subscribers, and it reads the
      // delegate once, so a handler removed on another thread cannot cause a null call.
      this.ExecutionPlanChanged?.Invoke(this, e);
    }
  }
}
