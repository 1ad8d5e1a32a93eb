/*
 * Runs a per-table lookup on a thread-pool task and passes each match back through a synchronizing
 * invoker. BeginSearch stores the table names and the provider, then calls the inherited Start
 * from the task. DoWork reads those stored fields, so BeginSearch must set them first. For each
 * table the provider returns, the handler receives the table name, its primary columns and its
 * other columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;
using DbSearch.DataSearch;

namespace DbSearch.AsyncSearch
{
  internal class DbObjectSearchOperation: AsyncUIOperation
  {
    #region Fields
    IEnumerable<string> _selectedTables;
    IDbObjectFindProvider _objectFindProvider;
    TableColumnsFoundHandler _action;
    ISynchronizeInvoke _sync;
    #endregion Fields

    #region Properties & Methods
    public DbObjectSearchOperation(TableColumnsFoundHandler action)
    {
      if (_sync == null)
        _sync = ServiceManager.SyncInvoke;

      _action = action;
    }
    #endregion Properties & Methods

    #region IAsyncOperation Members
    public Task BeginSearch(IEnumerable<string> selectedObjects, IDbObjectFindProvider objectFindProvider)
    {
      // These fields are assigned before the task starts because DoWork reads them on the task's
      // thread.
      _selectedTables = selectedObjects;
      _objectFindProvider = objectFindProvider;

      return Task.Factory.StartNew(() => Start(true));
    }
    
    protected override void DoWork()
    {
      foreach (string table in _selectedTables)
      {
        // Cancellation is checked once per table, so a lookup already in progress finishes before
        // the exception stops the loop.
        if (CancelRequested)
          throw new OperationCanceledException();

        IEnumerable<string> primaryColumns;
        IEnumerable<string> columns;

        // A table is reported only when the provider returns true. ISynchronizeInvoke.Invoke
        // blocks until the handler has run on the invoker's thread.
        if (_objectFindProvider.GetObjectsForDataSearch(table, this, out primaryColumns, out columns))
          _sync.Invoke(_action, new object[] { table, primaryColumns, columns });
      }
    }
    #endregion
  }
}
