/*
 * Hosts a view that fills the control and creates the controller over the document and that view.
 * It then passes operation events from the engine to the controller on the UI thread. ySh and lSR
 * return the container and session given at construction, unchanged. Disposing disposes the
 * controller and clears it, and a completion that arrives afterwards is ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.SourceControl.Implementation;

/// <summary>
/// The source-control document of a linked database: its view (UbQ) and the controller that
/// joins the view to the engine of the link's workflow.
/// </summary>
internal class tG : UserControl, IDocument, IOperationObserver
{
    private readonly IIocContainer container;
    private readonly VbK session;
    private readonly UbQ view;
    private SourceControlDocumentController controller;

    public tG(IIocContainer container, VbK session)
    {
        this.container = container;
        this.session = session;
        Name = "sourceControlDocument";
        view = new UbQ { Name = "sourceControlView", Dock = DockStyle.Fill, Document = this };
        Controls.Add(view);
        // The view must exist and point at this document before the controller is made from them.
        controller = new SourceControlDocumentController(this, view);
    }

    /// <summary>
    /// Raised on the UI thread after each refresh of the change list.
    /// </summary>
    public event EventHandler Refreshed;

    public IIocContainer ySh()
    {
        return container;
    }

    public VbK lSR()
    {
        return session;
    }

    public UbQ View
    {
        get { return view; }
    }

    public SourceControlDocumentController Controller
    {
        get { return controller; }
    }

    public string Moniker
    {
        // For a link to the database Sales, the moniker is "Source Control - Sales".
        get { return "Source Control - " + session.Link.Database; }
    }

    public IWindow Window { get; set; }

    void IOperationObserver.OnOperationStarted(bool showOkButton)
    {
        OnUiThread(() => controller.OnOperationStarted(showOkButton));
    }

    void IOperationObserver.OnOperationCompleted()
    {
        OnUiThread(() =>
        {
            // Checked because Dispose clears the controller, and a completion can still arrive
            // after that.
            if (controller != null)
                controller.OnOperationCompleted();
        });
    }

    internal void OnRefreshed()
    {
        Refreshed?.Invoke(this, EventArgs.Empty);
    }

    private void OnUiThread(Action action)
    {
        ISynchronizeInvoke sync = ServiceManager.SyncInvoke;
        // Invoke blocks the calling thread until the action has run on the UI thread. With no sync
        // object, or when already on that thread, the action runs directly.
        if (sync != null && sync.InvokeRequired)
            sync.Invoke(action, null);
        else
            action();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && controller != null)
        {
            controller.Dispose();
            controller = null;
        }
        base.Dispose(disposing);
    }
}
