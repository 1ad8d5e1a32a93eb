/*
 * Mutable progress report holding the operation, the state, and the index and exception involved.
 * UpdateDatabaseTask reuses one instance per index, reporting it as Started and again after
 * changing its state, so a listener that keeps the reference sees the later state.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
  using System;
  using Devart.SytaTor.IndexManager;

  internal class TaskProgressInfo
  {
    private IndexManagerOperation operation;
    private TaskState state;
    private Exception exception;
    private IndexInfo index;

    public IndexManagerOperation GetOperation()
    {
      return operation;
    }

    public void SetOperation(IndexManagerOperation value)
    {
      operation = value;
      return;
    }

    public TaskState GetState()
    {
      return state;
    }

    public void SetState(TaskState value)
    {
      state = value;
      return;
    }

    public Exception GetException()
    {
      return exception;
    }

    public void SetException(Exception value)
    {
      exception = value;
      return;
    }

    public IndexInfo GetIndex()
    {
      return index;
    }

    public void SetIndex(IndexInfo value)
    {
      index = value;
      return;
    }
  }
}
