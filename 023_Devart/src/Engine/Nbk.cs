using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Compare;

/// <summary>
/// Base of the source-control engines: it holds the host of the tasks (with the task table,
/// YnP), the change lists, the listener of the progress (Gv9), the document told about the
/// operations (iWE) and the cancellation (sWB); the operations are the subclass's.
/// </summary>
internal abstract class Nbk : IDisposable
{
    private readonly IIocContainer container;
    private readonly tC host;
    private readonly ChangeLists changes = new ChangeLists();

    protected Nbk(IIocContainer container, VbK session)
    {
        this.container = container;
        host = new tC(container) { Session = session };
    }

    /// <summary>
    /// The host of the tasks.
    /// </summary>
    protected tC nWt()
    {
        return host;
    }

    /// <summary>
    /// The change lists.
    /// </summary>
    protected ChangeLists aW3()
    {
        return changes;
    }

    public ChangeLists Changes
    {
        get { return changes; }
    }

    public VbK Session
    {
        get { return host.Session; }
    }

    /// <summary>
    /// Sets the listener of the progress (null: none).
    /// </summary>
    public void Gv9(EM listener)
    {
        host.Listener = listener;
    }

    /// <summary>
    /// Sets the document told when operations start and end (null: none).
    /// </summary>
    public void iWE(IOperationObserver document)
    {
        host.Observer = document;
    }

    /// <summary>
    /// Cancels the running operation.
    /// </summary>
    public void sWB()
    {
        host.Cancel();
    }

    public EM GetProgressListener()
    {
        return host.Listener;
    }

    public void SetProgressListener(EM listener)
    {
        Gv9(listener);
    }

    public Task RefreshAsync()
    {
        return rva(new Ui { Operation = DU.Refresh });
    }

    /// <summary>
    /// Commits the items; changed items among them are resolved in favour of the database
    /// first (evN).
    /// </summary>
    public Task CommitAsync(IEnumerable<qP> selectedItems, string commitMessage)
    {
        Ui request = new Ui(selectedItems) { Operation = DU.Commit, Message = commitMessage, WorkItem = Session.WorkItem };
        evN(request.Items.Where(i => changes.Lgh().Contains(i)).ToList());
        return Wv6(request);
    }

    /// <summary>
    /// Brings the items from the folder (target Undo: reverts them); changed items among them
    /// are resolved in favour of the folder first (PvJ).
    /// </summary>
    public async Task<ICollection<ISchemaComparisonObject>> GetLatestAsync(IEnumerable<qP> selectedItems, DU target)
    {
        Ui request = new Ui(selectedItems) { Operation = target == DU.Undo ? DU.Undo : DU.GetLatest };
        PvJ(request.Items.Where(i => changes.Lgh().Contains(i)).ToList());
        await WvK(request).ConfigureAwait(false);
        return request.Result;
    }

    public Task UndoAsync(IEnumerable<qP> selectedItems)
    {
        return GetLatestAsync(selectedItems, DU.Undo);
    }

    /// <summary>
    /// Resolves changed items in favour of the database: they go with the local changes.
    /// </summary>
    public Task ResolveAsync(IEnumerable<qP> selectedItems)
    {
        evN(selectedItems);
        return Task.FromResult(0);
    }

    public void Cancel()
    {
        sWB();
    }

    /// <summary>
    /// The refresh.
    /// </summary>
    protected abstract Task rva(Ui request);

    /// <summary>
    /// The commit.
    /// </summary>
    protected abstract Task Wv6(Ui request);

    /// <summary>
    /// Get latest (and undo).
    /// </summary>
    protected abstract Task WvK(Ui request);

    /// <summary>
    /// Moves items to the local changes.
    /// </summary>
    protected abstract void evN(IEnumerable<qP> items);

    /// <summary>
    /// Moves items to the remote changes.
    /// </summary>
    protected abstract void PvJ(IEnumerable<qP> items);

    public virtual void Dispose()
    {
        host.Listener = null;
        host.Observer = null;
    }
}
