/*
 * Base for index manager tasks. Run checks the token, calls the subclass's ExecuteCore, then
 * checks again, so a cancellation during or just after the work still ends in
 * OperationCanceledException.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
  using System.Threading;
  using Devart.SytaTor;
  using Devart.SytaTor.IndexManager;
  using Devart.SytaTor.Utils;
  using Devart.Shell;

  internal abstract class IndexManagerTask
  {
    private IndexManagerService service;

    public IndexManagerTask(IndexManagerService service)
    {
      SetService(service);
    }

    protected IndexManagerService GetService()
    {
      return service;
    }

    private void SetService(IndexManagerService value)
    {
      service = value;
    }

    public void Run(CancellationToken token)
    {
      token.ThrowIfCancellationRequested();
      ExecuteCore(token);
      token.ThrowIfCancellationRequested();
      return;
    }

    protected abstract void ExecuteCore(CancellationToken token);

    /// <summary>
    /// Sends progress to the service's handler only when one is set; if there is none, the report
    /// is dropped.
    /// </summary>
    protected void ReportProgress(TaskProgressInfo e)
    {
      if (GetService().GetProgressHandler() != null)
      {
        GetService().GetProgressHandler().OnTaskProgress(e);
      }
      return;
    }
  }
}
