/*
 * A wizard page that lists trace events in a grid grouped by keyword, lets the user tick events to
 * include, and shows the focused event's description in a box below. The wizard assigns TraceModel
 * first. OnEnter then reloads events when the connection is ready, and OnReady binds the grid to
 * the presenter's Events collection. The "Show all" toolbar check is the inverse of
 * ShowOnlyCheckedEvents, which is data-bound to the presenter. When "Show all" is cleared, a
 * Checked == true column filter hides unticked events, and the text filter box reuses that same
 * criterion. The Expand All and Collapse All items act as a pair that reflects the current group
 * state.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devart.ComponentModel;
using Devart.SytaTor.UI;
using EventsModel = GDzv;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.UI.XtraBars;
using Devart.Windows.Forms.Data;
using Devart.Windows.Forms.XtraBars;
using DBar = Devart.Windows.Forms.XtraBars.DBar;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Timer = System.Windows.Forms.Timer;
namespace Devart.SytaTor.SqlServer.Trace.Views
{
  public class EventsView : ScalableControl, IWizardActionPage, IWaitable
  {
    /// <summary>
    /// Holds the Checked = value criterion built by FilterBy. Null means no checked-only filter,
    /// and ApplySpecificFilter then yields an empty filter string.
    /// </summary>
    private BinaryOperator checkedFilter;
    private TraceModel model;
    /// <summary>
    /// Non-null only between BeginWait and EndWait, which is exactly what IsWaiting reports.
    /// </summary>
    private WaitOverlayControlHandle waitHandle;
    private IContainer components;
    private GridControl grvwAvailableEvents;
    private GridView gridView;
    private GroupControl groupControl;
    private LabelControl labelDescription;
    private BitmapBarManager bitmapBarManager;
    private DBar bar;
    private DBarCheckItem barCheckItemShowAll;
    private DBarCheckItem barButtonItemExpandAll;
    private DBarCheckItem barButtonItemCollapseAll;
    private SplitContainerControl splitContainer;
    private TableLayoutPanel tlpLayout;
    private StandaloneBarDockControl toolbar;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarDockControl barDockControlBottom;
    private FilterEdit filterControl;
    private SimpleButton btnResetToDefault;

    public EventsView()
    {
      this.InitializeComponent();
      this.ApplyResources();
      this.LoadImages();
      // Runs after ApplyResources has set the localized caption, so the measured best width plus 8
      // pixels fits the translated text.
      this.btnResetToDefault.Width = this.btnResetToDefault.CalcBestSize().Width + 8;
    }

    /// <summary>
    /// The setter registers this page with the presenter only when none is registered yet, so a
    /// later page never replaces the first. The assigned model must be non-null because its Model
    /// is read immediately.
    /// </summary>
    TraceModel IWizardActionPage.TraceModel
    {
      set
      {
        this.model = value;
        EventsPresenter xeventsModel = this.model.Model;
        if (xeventsModel.TraceModel != null)
          return;
        xeventsModel.TraceModel = (IWizardActionPage) this;
      }
    }

    public bool ShowOnlyCheckedEvents
    {
      get
      {
        // Inverse of the "Show all" item: when it is checked every event is shown, so this returns
        // false.
        return !this.barCheckItemShowAll.Checked;
      }
      set
      {
        this.barCheckItemShowAll.Checked = !value;
      }
    }

    public bool IsWaiting
    {
      get
      {
        return this.waitHandle != null;
      }
    }

    public void BeginWait()
    {
      this.waitHandle = WaitOverlayControl.Show((Control) this, 0);
    }

    public void EndWait()
    {
      WaitOverlayControl.Close(ref this.waitHandle);
    }

    protected override void OnLoad(EventArgs e)
    {
      // Gives this control its own BindingContext instead of inheriting the parent's, before the
      // binding added in OnReady is created.
      this.BindingContext = new BindingContext();
      base.OnLoad(e);
    }

    void IWizardActionPage.OnEnter()
    {
      // Throws if the page is entered before TraceModel was set. If the connection is not ready,
      // events are not reloaded and the grid keeps what it had.
      Argument.VerifyNotNull<TraceModel>(this.model, "model");
      Argument.VerifyNotNull<IDataConnectionSupport>(this.model.ConnectionSupport, "model.ConnectionSupport");
      if (!this.model.DataConnectionSupport.ConnectionIsReady())
        return;
      this.model.Model.ReloadEvents();
    }

    void IWizardActionPage.OnLeave()
    {
    }

    void IWizardActionPage.OnReady()
    {
      // Returns early on a disposed control so no grid or toolbar member is touched.
      if (this.IsDisposed)
        return;
      this.btnResetToDefault.Enabled = this.model.CanReset();
      // The first call binds the grid and configures columns, the property binding and the
      // checkbox handler. Later calls only rebind and regroup, so the handler and binding are
      // never added twice.
      if (this.grvwAvailableEvents.DataSource == null)
      {
        this.grvwAvailableEvents.DataSource = (object) this.model.Model.Events;
        this.gridView.BeginSort();
        // Grouping by Keyword is wrapped in BeginSort/EndSort so the regroup is applied in one
        // pass.
        this.gridView.Columns["Keyword"].GroupIndex = 0;
        this.gridView.EndSort();
        this.gridView.Columns["Channel"].OptionsColumn.AllowEdit = false;
        this.gridView.Columns["Channel"].OptionsColumn.AllowFocus = false;
        this.gridView.Columns["Keyword"].OptionsColumn.AllowEdit = false;
        this.gridView.Columns["Keyword"].OptionsColumn.AllowFocus = false;
        this.gridView.Columns["Name"].OptionsColumn.AllowEdit = false;
        // Name is the only text column that accepts focus, so focus changes and the description
        // update land on event rows by name.
        this.gridView.Columns["Name"].OptionsColumn.AllowFocus = true;
        this.gridView.Columns["SystemName"].OptionsColumn.AllowEdit = false;
        this.gridView.Columns["SystemName"].OptionsColumn.AllowFocus = false;
        this.gridView.Columns["Checked"].BestFit();
        this.gridView.OptionsFind.FindFilterColumns = "Name;SystemName";
        // Binds this control's ShowOnlyCheckedEvents to the presenter property of the same name,
        // which Handle_CheckedStateChanged later sets.
        this.DataBindings.Add("ShowOnlyCheckedEvents", (object) this.model.Model, "ShowOnlyCheckedEvents");
        // Hooks the Checked column's repository editor, so each checkbox toggle in any row reaches
        // Handle_CheckedStateChanged while the editor is still open.
        this.gridView.Columns["Checked"].RealColumnEdit.EditValueChanged += new EventHandler(this.Handle_CheckedStateChanged);
        this.ApplyFilterIfShowOnlyCheckedEvents();
      }
      else
      {
        this.grvwAvailableEvents.BeginUpdate();
        // Clearing DataSource first makes the grid rebind even when Events is the same collection
        // instance as before.
        this.grvwAvailableEvents.DataSource = (object) null;
        this.grvwAvailableEvents.DataSource = (object) this.model.Model.Events;
        this.grvwAvailableEvents.EndUpdate();
        this.gridView.BeginSort();
        this.gridView.Columns["Keyword"].GroupIndex = 0;
        this.gridView.EndSort();
        this.ApplyFilterIfShowOnlyCheckedEvents();
      }
      // All three toolbar items stay disabled while the list is empty; with zero events none can
      // be used.
      this.barCheckItemShowAll.Enabled = this.barButtonItemCollapseAll.Enabled = this.barButtonItemExpandAll.Enabled = this.model.Model.Events.Count > 0;
      Thread.Sleep(500);
    }

    private void ApplyFilterIfShowOnlyCheckedEvents()
    {
      if (!this.ShowOnlyCheckedEvents)
        return;
      // The filter is switched off here and switched back on by a one-shot timer 256 ms later in
      // Handle_EnableFilter, which also expands the groups.
      this.gridView.ActiveFilterEnabled = false;
      Timer timer = new Timer();
      timer.Tick += new EventHandler(this.Handle_EnableFilter);
      timer.Interval = 256;
      timer.Start();
    }

    private void LoadImages()
    {
      this.bitmapBarManager.Images = (object) ServiceManager.Images.ImageList;
      this.barButtonItemExpandAll.ImageIndex = ServiceManager.Images.GetImageIndex(66);
      this.barButtonItemCollapseAll.ImageIndex = ServiceManager.Images.GetImageIndex(67);
    }

    private void Handle_EnableFilter(object sender, EventArgs e)
    {
      this.gridView.ActiveFilterEnabled = true;
      if (this.ShowOnlyCheckedEvents)
        this.ExpandCheckedEvents();
      // The timer unhooks, stops and disposes itself after its first tick, so each call of
      // ApplyFilterIfShowOnlyCheckedEvents leaves no timer running.
      Timer timer = (Timer) sender;
      timer.Tick -= new EventHandler(this.Handle_EnableFilter);
      timer.Stop();
      timer.Dispose();
    }

    private void Handle_SelectedEventChanged(object sender, FocusedRowChangedEventArgs e)
    {
      // Negative handles do not denote data rows, so the description is left unchanged for them.
      if (e.FocusedRowHandle < 0)
        return;
      if (this.gridView.IsRowVisible(e.FocusedRowHandle) == RowVisibleState.Visible)
      {
        EventsModel.EventsListItem row = this.gridView.GetRow(e.FocusedRowHandle) as EventsModel.EventsListItem;
        if (row == null)
        {
          this.labelDescription.Text = string.Empty;
        }
        else
        {
          this.labelDescription.Text = row.Description;
          return;
        }
      }
      else
        this.labelDescription.Text = string.Empty;
    }

    private void Handle_ExpandAll(object sender, ItemClickEventArgs e)
    {
      this.ExpandCheckedEvents();
    }

    private void Handle_CollapseAll(object sender, ItemClickEventArgs e)
    {
      this.CollapseAllEvents();
    }

    private void FilterBy(bool showChecked)
    {
      // With showChecked true only ticked events stay visible. Groups are then expanded so the
      // remaining rows are not hidden inside collapsed groups.
      this.checkedFilter = new BinaryOperator("Checked", (object) showChecked, BinaryOperatorType.Equal);
      this.gridView.Columns["Checked"].FilterInfo = new ColumnFilterInfo((CriteriaOperator) this.checkedFilter);
      this.ExpandCheckedEvents();
    }

    private void ExpandCheckedEvents()
    {
      this.gridView.ExpandAllGroups();
      this.SetCheckBoxesState(true);
    }

    private void CollapseAllEvents()
    {
      this.gridView.CollapseAllGroups();
      this.SetCheckBoxesState(false);
    }

    private void SetCheckBoxesState(bool expandGroupsChecked)
    {
      this.barButtonItemExpandAll.Checked = expandGroupsChecked;
      this.barButtonItemCollapseAll.Checked = !expandGroupsChecked;
    }

    private void RemoveFilters()
    {
      this.gridView.Columns["Checked"].FilterInfo = ColumnFilterInfo.Empty;
      this.checkedFilter = (BinaryOperator) null;
    }

    private void Handle_CriteriaChanged(object sender, ApplyFilterEventArgs e)
    {
      // Resets the active filter to just the checked criterion, or to empty if there is none, and
      // then hands the filter event to FilterControlUtils.ApplyGridFilter.
      this.gridView.ActiveFilterString = this.ApplySpecificFilter(this.filterControl.Text);
      FilterControlUtils.ApplyGridFilter(this.gridView, e, false);
    }

    private string ApplySpecificFilter(string filterString)
    {
      if (this.checkedFilter == null)
        return string.Empty;
      else
        return this.checkedFilter.ToString();
    }

    private void Handle_ShowEssentialEvents(object sender, ItemClickEventArgs e)
    {
      // Commits a pending checkbox edit into the focused row before the filter changes, so a tick
      // made just before toggling "Show all" is kept. This assumes the focused row is an
      // EventsListItem and the editing value is a bool.
      if (this.gridView.IsEditing)
        ((EventsModel.EventsListItem) this.gridView.GetRow(this.gridView.FocusedRowHandle)).Checked = (bool) this.gridView.EditingValue;
      if (this.barCheckItemShowAll.Checked)
        this.RemoveFilters();
      else
        this.FilterBy(true);
    }

    private void Handle_CheckedStateChanged(object sender, EventArgs e)
    {
      // Group rows are skipped. For a data row, Checked is copied from the editor and stats are
      // refreshed. When no event remains checked, the presenter's ShowOnlyCheckedEvents is
      // cleared, so an empty filtered list is never left on screen.
      if (this.gridView.IsDataRow(this.gridView.FocusedRowHandle))
      {
        EventsModel.EventsListItem row = (EventsModel.EventsListItem) this.gridView.GetRow(this.gridView.FocusedRowHandle);
        if (row != null)
        {
          CheckEdit checkEdit = (CheckEdit) sender;
          row.Checked = checkEdit.Checked;
        }
        this.model.Model.RefreshStatsOnAction();
        if (!this.model.Model.HasCheckedEvents())
          this.model.Model.ShowOnlyCheckedEvents = false;
      }
      // Closes the open editor after each toggle so the grid leaves edit mode.
      if (!this.gridView.IsEditing)
        return;
      this.gridView.CloseEditor();
    }

    private void Handle_GroupRowCollapsed(object sender, RowEventArgs e)
    {
      // Any manual collapse means not all groups are expanded, so Expand All is unchecked. The
      // expanded handler below does the same for Collapse All.
      this.barButtonItemExpandAll.Checked = false;
    }

    private void Handle_GroupRowExpanded(object sender, RowEventArgs e)
    {
      this.barButtonItemCollapseAll.Checked = false;
    }

    private void btnResetToDefault_Click(object sender, EventArgs e)
    {
      // The checked-only filter is off while the presenter resets, and the grid is redrawn once at
      // EndUpdate.
      this.grvwAvailableEvents.BeginUpdate();
      this.gridView.ActiveFilterEnabled = false;
      this.model.Model.ResetToDefaults();
      this.gridView.ActiveFilterEnabled = true;
      this.grvwAvailableEvents.EndUpdate();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a three-row table. The top row holds the toolbar and the filter box. The middle row
    /// holds a vertical split with the grid above and the description box below, which is fixed at
    /// 80 pixels. The bottom row holds the reset button. This method also wires every grid, toolbar
    /// and filter event handled above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.toolbar = new StandaloneBarDockControl();
      this.groupControl = new GroupControl();
      this.labelDescription = new LabelControl();
      this.grvwAvailableEvents = new GridControl();
      this.gridView = new GridView();
      this.bitmapBarManager = new BitmapBarManager(this.components);
      this.bar = new DBar();
      this.barCheckItemShowAll = new DBarCheckItem();
      this.barButtonItemExpandAll = new DBarCheckItem();
      this.barButtonItemCollapseAll = new DBarCheckItem();
      this.barDockControlBottom = new BarDockControl();
      this.barDockControlLeft = new BarDockControl();
      this.barDockControlRight = new BarDockControl();
      this.splitContainer = new SplitContainerControl();
      this.tlpLayout = new TableLayoutPanel();
      this.filterControl = new FilterEdit();
      this.btnResetToDefault = new SimpleButton();
      ((ISupportInitialize) this.groupControl).BeginInit();
      this.groupControl.SuspendLayout();
      ((ISupportInitialize) this.grvwAvailableEvents).BeginInit();
      ((ISupportInitialize) this.gridView).BeginInit();
      ((ISupportInitialize) this.bitmapBarManager).BeginInit();
      ((ISupportInitialize) this.splitContainer).BeginInit();
      this.splitContainer.SuspendLayout();
      this.tlpLayout.SuspendLayout();
      this.SuspendLayout();
      this.toolbar.AutoSize = true;
      this.toolbar.CausesValidation = false;
      this.toolbar.Location = new Point(0, 0);
      this.toolbar.Margin = new Padding(0);
      this.toolbar.Name = "toolbar";
      this.toolbar.Size = new Size(150, 26);
      this.groupControl.Controls.Add((Control) this.labelDescription);
      this.groupControl.Dock = DockStyle.Fill;
      this.groupControl.Location = new Point(0, 0);
      this.groupControl.Margin = new Padding(0);
      this.groupControl.Name = "groupControl";
      this.groupControl.Size = new Size(484, 80);
      this.groupControl.TabIndex = 6;
      this.groupControl.Text = "Description";
      this.labelDescription.AutoEllipsis = true;
      this.labelDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.labelDescription.Location = new Point(2, 21);
      this.labelDescription.Margin = new Padding(0);
      this.labelDescription.Name = "labelDescription";
      this.labelDescription.Padding = new Padding(4);
      this.labelDescription.ShowToolTips = false;
      this.labelDescription.Size = new Size(480, 8);
      this.labelDescription.TabIndex = 0;
      this.grvwAvailableEvents.Dock = DockStyle.Fill;
      this.grvwAvailableEvents.Location = new Point(0, 0);
      this.grvwAvailableEvents.MainView = (BaseView) this.gridView;
      this.grvwAvailableEvents.Margin = new Padding(0);
      this.grvwAvailableEvents.Name = "gridControl";
      this.grvwAvailableEvents.Size = new Size(484, 241);
      this.grvwAvailableEvents.TabIndex = 5;
      this.grvwAvailableEvents.ViewCollection.AddRange(new BaseView[1]
      {
        (BaseView) this.gridView
      });
      this.gridView.FocusRectStyle = DrawFocusRectStyle.None;
      this.gridView.GridControl = this.grvwAvailableEvents;
      this.gridView.GroupFormat = "[#image]{1} {2}";
      this.gridView.GroupSummary.AddRange(new GridSummaryItem[1]
      {
        (GridSummaryItem) new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", (GridColumn) null, "({0})")
      });
      this.gridView.Name = "gridView";
      this.gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
      this.gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
      this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
      this.gridView.OptionsFind.AllowFindPanel = false;
      this.gridView.OptionsFind.FindFilterColumns = "Name";
      this.gridView.OptionsNavigation.UseTabKey = false;
      this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView.OptionsSelection.UseIndicatorForSelection = false;
      this.gridView.OptionsView.RowAutoHeight = true;
      this.gridView.OptionsView.ShowColumnHeaders = false;
      this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      this.gridView.OptionsView.ShowGroupPanel = false;
      this.gridView.OptionsView.ShowIndicator = false;
      this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
      this.gridView.GroupRowExpanded += new RowEventHandler(this.Handle_GroupRowExpanded);
      this.gridView.GroupRowCollapsed += new RowEventHandler(this.Handle_GroupRowCollapsed);
      this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.Handle_SelectedEventChanged);
      this.bitmapBarManager.AllowCustomization = false;
      this.bitmapBarManager.Bars.AddRange(new Bar[1]
      {
        (Bar) this.bar
      });
      this.bitmapBarManager.DockControls.Add((BarDockControl) this.toolbar);
      this.bitmapBarManager.DockControls.Add(this.barDockControlBottom);
      this.bitmapBarManager.DockControls.Add(this.barDockControlLeft);
      this.bitmapBarManager.DockControls.Add(this.barDockControlRight);
      this.bitmapBarManager.Form = (Control) this;
      this.bitmapBarManager.Items.AddRange(new BarItem[3]
      {
        (BarItem) this.barButtonItemExpandAll,
        (BarItem) this.barButtonItemCollapseAll,
        (BarItem) this.barCheckItemShowAll
      });
      this.bitmapBarManager.MaxItemId = 12;
      this.bar.BarName = "Tools";
      this.bar.DockCol = 0;
      this.bar.DockRow = 0;
      this.bar.DockStyle = BarDockStyle.Standalone;
      this.bar.LinksPersistInfo.AddRange(new LinkPersistInfo[3]
      {
        new LinkPersistInfo((BarItem) this.barCheckItemShowAll),
        new LinkPersistInfo((BarItem) this.barButtonItemExpandAll),
        new LinkPersistInfo((BarItem) this.barButtonItemCollapseAll)
      });
      this.bar.OptionsBar.DrawBorder = false;
      this.bar.OptionsBar.DrawDragBorder = false;
      this.bar.OptionsBar.UseWholeRow = true;
      this.bar.StandaloneBarDockControl = this.toolbar;
      this.bar.Text = "Tools";
      this.barCheckItemShowAll.Caption = "Show all";
      this.barCheckItemShowAll.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
      this.barCheckItemShowAll.Checked = true;
      this.barCheckItemShowAll.Enabled = false;
      this.barCheckItemShowAll.Id = 11;
      this.barCheckItemShowAll.Name = "barCheckItemShowAll";
      this.barCheckItemShowAll.CheckedChanged += new ItemClickEventHandler(this.Handle_ShowEssentialEvents);
      this.barButtonItemExpandAll.Enabled = false;
      this.barButtonItemExpandAll.Hint = "Expand All";
      this.barButtonItemExpandAll.Id = 4;
      this.barButtonItemExpandAll.Name = "barButtonItemExpandAll";
      this.barButtonItemExpandAll.PaintStyle = BarItemPaintStyle.CaptionGlyph;
      this.barButtonItemExpandAll.ItemClick += new ItemClickEventHandler(this.Handle_ExpandAll);
      this.barButtonItemCollapseAll.Enabled = false;
      this.barButtonItemCollapseAll.Hint = "Collapse All";
      this.barButtonItemCollapseAll.Id = 7;
      this.barButtonItemCollapseAll.Name = "barButtonItemCollapseAll";
      this.barButtonItemCollapseAll.PaintStyle = BarItemPaintStyle.CaptionGlyph;
      this.barButtonItemCollapseAll.ItemClick += new ItemClickEventHandler(this.Handle_CollapseAll);
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = DockStyle.Bottom;
      this.barDockControlBottom.Location = new Point(8, 392);
      this.barDockControlBottom.Size = new Size(484, 0);
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = DockStyle.Left;
      this.barDockControlLeft.Location = new Point(8, 8);
      this.barDockControlLeft.Size = new Size(0, 384);
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = DockStyle.Right;
      this.barDockControlRight.Location = new Point(492, 8);
      this.barDockControlRight.Size = new Size(0, 384);
      this.tlpLayout.SetColumnSpan((Control) this.splitContainer, 2);
      this.splitContainer.Dock = DockStyle.Fill;
      this.splitContainer.FixedPanel = SplitFixedPanel.Panel2;
      this.splitContainer.Horizontal = false;
      this.splitContainer.Location = new Point(0, 26);
      this.splitContainer.Margin = new Padding(0);
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Panel1.Controls.Add((Control) this.grvwAvailableEvents);
      this.splitContainer.Panel1.MinSize = 50;
      this.splitContainer.Panel2.Controls.Add((Control) this.groupControl);
      this.splitContainer.Panel2.MinSize = 50;
      this.splitContainer.Size = new Size(484, 326);
      this.splitContainer.SplitterPosition = 80;
      this.splitContainer.TabIndex = 6;
      this.tlpLayout.ColumnCount = 2;
      this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150f));
      this.tlpLayout.ColumnStyles.Add(new ColumnStyle());
      this.tlpLayout.Controls.Add((Control) this.toolbar, 0, 0);
      this.tlpLayout.Controls.Add((Control) this.splitContainer, 0, 1);
      this.tlpLayout.Controls.Add((Control) this.filterControl, 1, 0);
      this.tlpLayout.Controls.Add((Control) this.btnResetToDefault, 1, 2);
      this.tlpLayout.Dock = DockStyle.Fill;
      this.tlpLayout.Location = new Point(8, 8);
      this.tlpLayout.Margin = new Padding(0);
      this.tlpLayout.Name = "tlpLayout";
      this.tlpLayout.RowCount = 3;
      this.tlpLayout.RowStyles.Add(new RowStyle());
      this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tlpLayout.RowStyles.Add(new RowStyle());
      this.tlpLayout.Size = new Size(484, 384);
      this.tlpLayout.TabIndex = 11;
      this.filterControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.filterControl.Font = new Font("Tahoma", 8.25f);
      this.filterControl.Location = new Point(254, 2);
      this.filterControl.Margin = new Padding(0, 2, 0, 4);
      this.filterControl.Name = "filterControl";
      this.filterControl.ShowCount = true;
      this.filterControl.Size = new Size(230, 20);
      this.filterControl.TabIndex = 7;
      this.filterControl.ToolTip = "Type filter string here.";
      this.filterControl.ApplyFilter += new EventHandler<ApplyFilterEventArgs>(this.Handle_CriteriaChanged);
      this.btnResetToDefault.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnResetToDefault.Location = new Point(374, 360);
      this.btnResetToDefault.Margin = new Padding(0, 8, 0, 0);
      this.btnResetToDefault.Name = "btnResetToDefault";
      this.btnResetToDefault.Size = new Size(110, 24);
      this.btnResetToDefault.TabIndex = 15;
      this.btnResetToDefault.Text = "Reset to default";
      this.btnResetToDefault.Click += new EventHandler(this.btnResetToDefault_Click);
      this.Controls.Add((Control) this.tlpLayout);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Margin = new Padding(0);
      this.Name = "EventsView";
      this.Padding = new Padding(8);
      this.Size = new Size(500, 400);
      ((ISupportInitialize) this.groupControl).EndInit();
      this.groupControl.ResumeLayout(false);
      ((ISupportInitialize) this.grvwAvailableEvents).EndInit();
      ((ISupportInitialize) this.gridView).EndInit();
      ((ISupportInitialize) this.bitmapBarManager).EndInit();
      ((ISupportInitialize) this.splitContainer).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.tlpLayout.ResumeLayout(false);
      this.tlpLayout.PerformLayout();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Replaces the design-time English captions and hints with SqlTraceRes strings. It must run
    /// after InitializeComponent has created the controls.
    /// </summary>
    private void ApplyResources()
    {
      this.groupControl.Text = SqlTraceRes.EventsView_groupControl_Text;
      this.barCheckItemShowAll.Caption = SqlTraceRes.EventsView_barCheckItemShowAll_Caption;
      this.barButtonItemExpandAll.Hint = SqlTraceRes.EventsView_barButtonItemExpandAll_Hint;
      this.barButtonItemCollapseAll.Hint = SqlTraceRes.EventsView_barButtonItemCollapseAll_Hint;
      this.bar.Text = SqlTraceRes.EventsView_bar_Text;
      this.btnResetToDefault.Text = SqlTraceRes.EventsView_btnResetToDefault_Text;
      this.filterControl.ToolTip = SqlTraceRes.EventsView_filterControl_ToolTip;
    }
  }
}
