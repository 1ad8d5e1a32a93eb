using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.SytaTor.Controls;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.UI;

/// <summary>
/// The view of a source-control document: the header (DocumentTopPanel), the actions (Commit
/// with its comment, Get Latest, Undo, Refresh, Options...), the change list (local, remote and
/// changed items, each with a check box) and other views in tabs, and the progress of the
/// running operation over them.
/// </summary>
internal class UbQ : UserControl
{
    private readonly DocumentTopPanel topPanel;
    private readonly TabControl tabs;
    private readonly ListView changes;
    private readonly ProgressControl progress;
    private readonly List<ChangeItem> rows = new List<ChangeItem>();
    private readonly FlowLayoutPanel actions;
    private readonly TextBox comment;
    private readonly Button commitButton;
    private readonly Button getLatestButton;
    private readonly Button undoButton;
    private readonly Button refreshButton;
    private readonly Button optionsButton;
    private bool busy;

    public UbQ()
    {
        topPanel = new DocumentTopPanel { Name = "topPanel", Dock = DockStyle.Top };
        changes = new ListView { Name = "changesList", Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
        changes.Columns.Add("Object", 260);
        changes.Columns.Add("Type", 120);
        changes.Columns.Add("Change", 100);
        changes.ItemChecked += (sender, e) => ((ChangeItem)e.Item.Tag).Checked = e.Item.Checked;
        TabPage changesPage = new TabPage(SourceControlSR.ChangesViewCaption) { Name = "changesPage" };
        changesPage.Controls.Add(changes);
        tabs = new TabControl { Name = "viewTabs", Dock = DockStyle.Fill };
        tabs.TabPages.Add(changesPage);
        progress = new ProgressControl { Name = "progress", Dock = DockStyle.Fill, Visible = false };
        progress.OkClicked += delegate { progress.Visible = false; };
        comment = new TextBox { Name = "commentBox", Width = 240 };
        commitButton = new Button { Name = "commitButton", Text = "Commit" };
        commitButton.Click += delegate { Document.Controller.SourceControl.CommitAsync(CheckedItems, comment.Text); };
        getLatestButton = new Button { Name = "getLatestButton", Text = "Get Latest" };
        getLatestButton.Click += delegate { Document.Controller.SourceControl.GetLatestAsync(CheckedItems, DU.GetLatest); };
        undoButton = new Button { Name = "undoButton", Text = "Undo" };
        undoButton.Click += delegate { Document.Controller.SourceControl.UndoAsync(CheckedItems); };
        refreshButton = new Button { Name = "refreshButton", Text = "Refresh" };
        refreshButton.Click += delegate { Document.Controller.Refresh(); };
        optionsButton = new Button { Name = "optionsButton", Text = "Options..." };
        // An unlicensed copy is refused: the shell shows the refusal.
        optionsButton.Click += delegate
        {
            try
            {
                Document.Controller.ShowOptions();
            }
            catch (System.ComponentModel.LicenseException ex)
            {
                Devart.Shell.ServiceManager.HandleException(this, ex);
            }
        };
        actions = new FlowLayoutPanel { Name = "actions", Dock = DockStyle.Top, Height = 30 };
        actions.Controls.AddRange(new Control[] { new Label { Text = "Comment:", AutoSize = true, Margin = new Padding(3, 8, 0, 0) }, comment, commitButton, getLatestButton, undoButton, refreshButton, optionsButton });
        Controls.Add(progress);
        Controls.Add(tabs);
        Controls.Add(actions);
        Controls.Add(topPanel);
        UpdateActions();
    }

    /// <summary>
    /// The document the view shows.
    /// </summary>
    public tG Document { get; set; }

    /// <summary>
    /// The progress control.
    /// </summary>
    public ProgressControl zBz()
    {
        return progress;
    }

    /// <summary>
    /// The header.
    /// </summary>
    public DocumentTopPanel QBI()
    {
        return topPanel;
    }

    /// <summary>
    /// Adds a view of the document in a tab: a control of the view type made for the document.
    /// </summary>
    public void dBM(string caption, int imageId, Type viewType)
    {
        Control view = (Control)Activator.CreateInstance(viewType, Document);
        view.Dock = DockStyle.Fill;
        TabPage page = new TabPage(caption) { Name = viewType.Name + "Page" };
        page.Controls.Add(view);
        tabs.TabPages.Add(page);
    }

    /// <summary>
    /// The document is busy (an operation runs) or not: no action starts while it is.
    /// </summary>
    public void SetBusy(bool value)
    {
        busy = value;
        UpdateActions();
    }

    /// <summary>
    /// Shows the progress of an operation that started.
    /// </summary>
    public void nBx(bool showOkButton)
    {
        progress.Visible = true;
        progress.BringToFront();
    }

    /// <summary>
    /// The operation ended: the progress stays with its OK button when the operation shows
    /// one, and goes away otherwise.
    /// </summary>
    public void VBa()
    {
        if (progress.Presenter != null && progress.Presenter.IsOkButtonEnabled())
            progress.SetOkVisible();
        else
            progress.Visible = false;
    }

    /// <summary>
    /// Refreshes the change list: the engine refreshes, then the list shows its items.
    /// </summary>
    public void aBJ()
    {
        if (Document == null || Document.Controller == null || Document.Controller.SourceControl == null)
            return;
        Nbk engine = Document.Controller.SourceControl;
        engine.RefreshAsync().ContinueWith(t =>
        {
            if (IsDisposed)
                return;
            BeginInvoke((Action)(() =>
            {
                if (t.IsFaulted)
                    Devart.Shell.ServiceManager.HandleException(this, t.Exception.InnerException);
                FillChanges(engine.Changes);
                Document.OnRefreshed();
            }));
        }, TaskScheduler.Default);
    }

    /// <summary>
    /// The rows of the change list ("group: type schema.name change").
    /// </summary>
    public string[] ChangeRows
    {
        get { return changes.Items.Cast<ListViewItem>().Select(i => i.Group.Header + ": " + i.SubItems[1].Text + " " + i.Text + " " + i.SubItems[2].Text).ToArray(); }
    }

    /// <summary>
    /// The checked rows' items.
    /// </summary>
    public IList<qP> CheckedItems
    {
        get { return rows.Where(r => r.Checked).Select(r => r.GetItem()).ToList(); }
    }

    private void FillChanges(ChangeLists lists)
    {
        changes.BeginUpdate();
        try
        {
            changes.Items.Clear();
            changes.Groups.Clear();
            rows.Clear();
            Add(SourceControlSR.LocalChanges, lists.mgB());
            Add(SourceControlSR.ChangedItems, lists.Lgh());
            Add(SourceControlSR.RemoteChanges, lists.dgc());
        }
        finally
        {
            changes.EndUpdate();
        }
    }

    /// <summary>
    /// The actions start while the document is not busy (the controller's IsBusy).
    /// </summary>
    private void UpdateActions()
    {
        refreshButton.Enabled = commitButton.Enabled = getLatestButton.Enabled = undoButton.Enabled = !busy;
    }

    private void Add(string caption, IEnumerable<qP> items)
    {
        ListViewGroup group = new ListViewGroup(caption, caption);
        changes.Groups.Add(group);
        foreach (qP item in items)
        {
            ChangeItem row = new ChangeItem(item);
            rows.Add(row);
            ListViewItem listItem = new ListViewItem(string.IsNullOrEmpty(row.Owner) ? row.ObjectName : row.Owner + "." + row.ObjectName, group) { Tag = row };
            listItem.SubItems.Add(row.Type);
            listItem.SubItems.Add(row.ChangeType);
            changes.Items.Add(listItem);
        }
    }
}
