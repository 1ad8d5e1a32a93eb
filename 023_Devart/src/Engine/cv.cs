/*
 * Runs one node of a task tree. RunAsync checks the cancellation token, reports Running, awaits
 * the subclass's jvh, then reports Success, Canceled or Error through SetState. SetState stores
 * the state and the error and passes the task to the host's OnTaskProgress. Add links children to
 * their parent, and Dispose works from the children up.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Controls;

/// <summary>
/// Base of the tasks: a task of an operation's tree that runs its work (jvh) and reports its
/// state to the host's listener.
/// </summary>
internal abstract class cv : v5, IDisposable
{
    private readonly VbK session;
    private readonly tC host;
    /// <summary>
    /// Children hands out this live list, so a child added through Children.Add does not get the
    /// Parent and Operation setup that Add does.
    /// </summary>
    private readonly List<cv> children = new List<cv>();
    private TaskState state = TaskState.Pending;
    private Exception error;

    protected cv(VbK session, tC host)
    {
        this.session = session;
        this.host = host;
    }

    public hj Kind { get; set; }

    public cv Parent { get; private set; }

    public DU Operation { get; set; }

    public IList<cv> Children
    {
        get { return children; }
    }

    /// <summary>
    /// The child gets the parent's Operation as it is at this moment, so set Operation before
    /// adding children; a later change does not reach children already added.
    /// </summary>
    public void Add(cv child)
    {
        child.Parent = this;
        child.Operation = Operation;
        children.Add(child);
    }

    public tC GD9()
    {
        return host;
    }

    public VbK aDf()
    {
        return session;
    }

    public v5 HTd()
    {
        return Parent;
    }

    public TaskState MTI()
    {
        return state;
    }

    public Exception gT3()
    {
        return error;
    }

    public DU eTb()
    {
        return Operation;
    }

    /// <summary>
    /// Each call replaces the stored error, so SetState(Running) clears any earlier one.
    /// </summary>
    public void SetState(TaskState value, Exception exception = null)
    {
        state = value;
        error = exception;
        host.OnTaskProgress(this);
    }

    /// <summary>
    /// Runs the task's work; the state becomes Success, Canceled or Error (the error is
    /// thrown on).
    /// </summary>
    public async Task RunAsync(CancellationToken cancellationToken)
    {
        // A token that is already canceled throws here, before Running is reported, so the state
        // is left as it was.
        cancellationToken.ThrowIfCancellationRequested();
        SetState(TaskState.Running);
        try
        {
            // Because of ConfigureAwait(false), the SetState calls below may run on a thread-pool
            // thread rather than on the caller's context.
            await jvh(cancellationToken).ConfigureAwait(false);
            SetState(TaskState.Success);
        }
        catch (OperationCanceledException ex)
        {
            SetState(TaskState.Canceled, ex);
            throw;
        }
        catch (Exception ex)
        {
            SetState(TaskState.Error, ex);
            throw;
        }
    }

    protected abstract Task jvh(CancellationToken cancellationToken);

    public void Dispose()
    {
        foreach (cv child in children)
            child.Dispose();
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
}
