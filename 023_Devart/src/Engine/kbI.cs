using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SourceControl;
using ib;

/// <summary>
/// Runs the operations of an engine as task trees and keeps what they share: the change lists
/// and the host. UnC makes the tree of an operation (a root that stands for it, with the tasks
/// as its children), tells the listener, runs the tasks one after the other and then lets the
/// controller take their results.
/// </summary>
internal class kbI
{
    private readonly ChangeLists changes;
    private readonly tC host;

    public kbI(ChangeLists changes, tC host)
    {
        this.changes = changes;
        this.host = host;
    }

    protected ChangeLists Changes
    {
        get { return changes; }
    }

    protected tC Host
    {
        get { return host; }
    }

    protected VbK Session
    {
        get { return host.Session; }
    }

    /// <summary>
    /// A task of the kind under the root.
    /// </summary>
    protected T AddTask<T>(cv root, hj kind) where T : cv
    {
        cv task = host.wQP().Create(kind, Session, host);
        root.Add(task);
        return (T)task;
    }

    /// <summary>
    /// Runs the operation; the returned task fails with the error of the task that failed.
    /// </summary>
    public async Task UnC(Ui request, GbN operation)
    {
        DU kind = request.Operation == DU.Undo ? DU.Undo : operation.Operation;
        cv root = host.wQP().Create(hj.Dummy, Session, host);
        root.Operation = kind;
        List<Func<CancellationToken, Task>> steps = Prepare(root, request, operation);
        CancellationToken cancellationToken = host.StartOperation();
        EM listener = host.Listener;
        if (listener != null)
            listener.OnPrepareTasks(kind, root.Children.Cast<v5>().ToList());
        IOperationObserver observer = host.Observer;
        if (observer != null)
            observer.OnOperationStarted(kind != DU.Refresh);
        try
        {
            root.SetState(Devart.SytaTor.Controls.TaskState.Running);
            foreach (Func<CancellationToken, Task> step in steps)
                await step(cancellationToken).ConfigureAwait(false);
            Complete(request, operation);
            root.SetState(Devart.SytaTor.Controls.TaskState.Success);
        }
        catch (OperationCanceledException ex)
        {
            root.SetState(Devart.SytaTor.Controls.TaskState.Canceled, ex);
            throw;
        }
        catch (Exception ex)
        {
            root.SetState(Devart.SytaTor.Controls.TaskState.Error, ex);
            if (host.nQ9().IsRegistered<SourceControlErrorTarget>())
                host.nQ9().Resolve<SourceControlErrorTarget>().Report(pb5.h51(kind), ex);
            throw;
        }
        finally
        {
            root.Dispose();
            if (observer != null)
                observer.OnOperationCompleted();
        }
    }

    /// <summary>
    /// Makes the tasks of the operation under the root and returns the steps that run them.
    /// </summary>
    protected virtual List<Func<CancellationToken, Task>> Prepare(cv root, Ui request, GbN operation)
    {
        return new List<Func<CancellationToken, Task>>();
    }

    /// <summary>
    /// Takes the results after every task ran.
    /// </summary>
    protected virtual void Complete(Ui request, GbN operation)
    {
    }

    /// <summary>
    /// The step that compares the sides as the earlier steps loaded them: the database with the
    /// folder, or the folder with the database.
    /// </summary>
    protected Func<CancellationToken, Task> CompareStep(SchemaCompareTask compare, bool folderToDatabase)
    {
        return ct =>
        {
            compare.SourceObjects = folderToDatabase ? Session.FolderObjects : Session.DatabaseObjects;
            compare.TargetObjects = folderToDatabase ? Session.DatabaseObjects : Session.FolderObjects;
            return compare.RunAsync(ct);
        };
    }

    /// <summary>
    /// The task that synchronizes the data of the chosen static-data tables into the operation's
    /// target; null when the request chooses none.
    /// </summary>
    protected nw AddDataTask(cv root, Ui request, GbN operation)
    {
        IList<string> tables = GetDataTables(request);
        if (tables.Count == 0)
            return null;
        nw data = AddTask<nw>(root, hj.SynchronizeData);
        data.TargetKind = operation.Target;
        data.Tables = tables;
        return data;
    }

    /// <summary>
    /// Takes in a synchronization only the pairs of the chosen items (every differing pair when
    /// the request names none).
    /// </summary>
    protected static void Select(IComparisonResult result, Ui request)
    {
        HashSet<string> keys = new HashSet<string>(request.Items.Where(i => i.bTS() == ComparisonObjectType.Schema).Select(i => i.Key));
        foreach (ISchemaComparisonObject pair in result.ComparisonObjects.OfType<ISchemaComparisonObject>())
        {
            pair.IncludedAsDependency = false;
            pair.Include = pair.State != Devart.SytaTor.ComparisonState.Equal && (!request.HasItems || keys.Contains(qP.GetKey(pair.ObjectType, pair.SchemaName, pair.Name)));
        }
    }

    /// <summary>
    /// The tables of the chosen data items ("schema.table"; the link's tables when the request
    /// names no items).
    /// </summary>
    protected IList<string> GetDataTables(Ui request)
    {
        if (!request.HasItems)
            return Session.Link.StaticDataTables.ToList();
        return request.Items.Where(i => i.bTS() == ComparisonObjectType.Data).Select(i => string.IsNullOrEmpty(i.SchemaName) ? i.Name : i.SchemaName + "." + i.Name).ToList();
    }
}
