using System.Threading;
using Devart.Shell;

/// <summary>
/// The host the tasks of an engine run in: the container, the task table, the listener of
/// their progress and the cancellation of the running operation.
/// </summary>
internal class tC
{
    private readonly IIocContainer container;
    private readonly TaskTable table = new TaskTable();
    private CancellationTokenSource cancellation = new CancellationTokenSource();

    public tC(IIocContainer container)
    {
        this.container = container;
    }

    public IIocContainer nQ9()
    {
        return container;
    }

    public TaskTable wQP()
    {
        return table;
    }

    public EM Listener { get; set; }

    /// <summary>
    /// The session of the document the engine works for.
    /// </summary>
    public VbK Session { get; set; }

    /// <summary>
    /// The document told when operations start and end; null when none.
    /// </summary>
    public IOperationObserver Observer { get; set; }

    /// <summary>
    /// The cancellation of the running operation; a new one for each operation.
    /// </summary>
    public CancellationToken StartOperation()
    {
        cancellation = new CancellationTokenSource();
        return cancellation.Token;
    }

    public void Cancel()
    {
        cancellation.Cancel();
    }

    public void OnTaskProgress(v5 task)
    {
        EM listener = Listener;
        if (listener != null)
            listener.OnTaskProgress(task);
    }
}
