/*
 * Shows a trace viewer: a grid of captured events on top and, below it, a read-only SQL editor
 * beside a multi-record property grid that both describe the current selection. BindEvents binds a
 * TraceDataSource. Between BeginTracing and EndTracing a 500 ms timer compares the grid's row
 * count with the last one seen and queues ScrollToNewRows when it changes; during that time
 * sorting, grouping, filtering and column moving are turned off. Selection changes are debounced
 * by a 200 ms timer into UpdateDetails, which merges the selected rows' field sets into the
 * property grid and fills the editor with a GO-separated script from GetScript. Commands
 * registered on the control and on a popup provider start and stop the trace, clear it, toggle
 * auto-scroll and script or copy the selection, and status callbacks gate them on the session, the
 * tracing flag and the row count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.SytaTor.SqlServer.Trace.UI;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Common.Document;
using Devart.Shell.Controls;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.UI.XtraBars;
using Devart.Windows.Forms.XtraBars;
using DBarButtonItem = Devart.Windows.Forms.XtraBars.DBarButtonItem;


namespace GDzv
{

using Devart.SytaTor.SqlServer.Trace;
  internal class ProfilerControl : ToolWindowControl, IDocumentViewControl, IDisposable, ITextSearchProvider, IClipboardUser
  {

    private readonly IIocContainer iocContainer;



    /// <summary>
    /// Read-only SQL editor, created once by InitializeEditor and docked in the left lower panel.
    /// It shows the script for the current selection. ShortcutContext checks it to choose the
    /// shortcut scope.
    /// </summary>
    private ICodeEditor codeEditor;

    /// <summary>
    /// Command target for the grid's row context menu. Handlers registered on it in
    /// RegisterCommands serve only that menu, so some commands are registered both here and on the
    /// control.
    /// </summary>
    private IPopupProvider popupProvider;

    /// <summary>
    /// Backing value for Modified. The setter raises ModifiedChanged only when the value actually
    /// flips.
    /// </summary>
    private bool modified;

    /// <summary>
    /// True between BeginTracing and EndTracing. The Start and Stop status handlers use it so that
    /// at most one of the two commands is enabled.
    /// </summary>
    private bool isTracing;

    /// <summary>
    /// Grid row count recorded by the last ScrollToNewRows. RefreshRows does nothing while the
    /// count is unchanged. BindEvents and ExecuteClearTraceWindow reset it to 0, so any rows
    /// present at the next tick count as new.
    /// </summary>
    private int lastRowCount;

    /// <summary>
    /// Background for empty cells of unselected rows. OnVisualStyleChanged picks it per light or
    /// dark style, and it stays Color.Empty until that runs.
    /// </summary>
    private Color emptyCellColor;



    /// <summary>
    /// The editor-bar toggles keep their on/off state in Pushed. Their click handlers flip it and
    /// write it to the editor's WordWrap or ShowLineNumbers property.
    /// </summary>
    private TransparentButton wordWrapButton;

    private TransparentButton lineNumbersButton;

    /// <summary>
    /// The three layout buttons act as a radio group. SetLayoutMode pushes one and releases the
    /// other two, and GetLayoutMode reads the mode back from them.
    /// </summary>
    private TransparentButton editorModeButton;

    private TransparentButton propertyModeButton;

    private TransparentButton fullModeButton;

    /// <summary>
    /// Source set by BindEvents. ExecuteClearTraceWindow clears it, so BindEvents must have run
    /// before that command is used.
    /// </summary>
    private TraceDataSource eventCollection;

    /// <summary>
    /// Filter that was active when customization was disabled for tracing; it is reapplied when
    /// customization is enabled again.
    /// </summary>
    private string savedFilterString;

    private IDataConnectionSupport dataConnectionSupport;

    /// <summary>
    /// Backing delegate for ModifiedChanged. The custom event accessors update it with
    /// compare-and-swap loops.
    /// </summary>
    private EventHandler modifiedChanged;

    private readonly IDocumentView documentView;

    private IContainer components;

    private SplitContainerControl splitContainer;

    private CustomGridControl gridControl;

    private ActionsGridView gridView;

    private BitmapBarManager barManager;

    private PopupMenu editorPopupMenu;

    private VGridControl propertyGridControl;

    private BarDockControl barDockControlTop;

    private BarDockControl barDockControlBottom;

    private BarDockControl barDockControlLeft;

    private BarDockControl barDockControlRight;

    private SplitContainerControl splitContainerBottom;

    private TableLayoutPanel tlpBottomPanel;

    private DBarButtonItem buttonItemSelectAll;

    private DBarButtonItem buttonItemCopy;

    private LabelControl lbWatermark;

    /// <summary>
    /// Debounce timer (200 ms) for selection changes. It is started by the first change and stopped
    /// after one UpdateDetails call in its tick.
    /// </summary>
    private System.Windows.Forms.Timer selectionTimer;

    /// <summary>
    /// Fires every 500 ms, and only while tracing; each tick calls RefreshRows.
    /// </summary>
    private System.Windows.Forms.Timer refreshTimer;

    /// <summary>
    /// Overlay handle for slow work on more than 100 selected rows. CloseWaitOverlay passes it by
    /// ref, and Dispose disposes it if it is still open.
    /// </summary>
    private WaitOverlayControlHandle waitOverlay;

    private TableLayoutPanel tlpEditorBar;

    private TableLayoutPanel tlpLayoutBar;

    /// <summary>
    /// Row under the pointer when the button was pressed. It is -1 when no press is active;
    /// together with mouseMoveRowHandle it drives drag selection.
    /// </summary>
    private int mouseDownRowHandle = -1;

    private int mouseMoveRowHandle = -1;

    /// <summary>
    /// The order of these calls matters. InitializeComponent creates the panels the later steps
    /// fill. InitializeEditor needs splitContainerBottom and tlpEditorBar. InitializePopupMenu
    /// creates popupProvider, and RegisterCommands then registers handlers on it, so the two cannot
    /// be swapped.
    /// </summary>
    public ProfilerControl(IIocContainer iocContainer, IDocumentView documentView)
    {
      this.iocContainer = iocContainer;
      this.documentView = documentView;
      this.InitializeComponent();
      this.LocalizeComponent();
      this.InitializeEditor();
      this.InitializeLayoutButtons();
      this.InitializePopupMenu();
      this.RegisterCommands();
      this.gridView.Helper.BarManager = this.barManager;
      this.HelpKeyword = HelpKeywords.ProfilerDocument;
      this.isTracing = false;
    }



    /// <summary>
    /// Connection context passed to the new SQL document that ExecuteScriptToQuery opens.
    /// </summary>
    public IDataConnectionSupport GetDataConnectionSupport() => dataConnectionSupport;

    public void SetDataConnectionSupport(IDataConnectionSupport value) => dataConnectionSupport = value;



    /// <summary>
    /// The handler list is replaced with compare-and-swap. The combined delegate is stored only if
    /// the field still holds the delegate it was built from; otherwise the loop retries with the
    /// newer value, so concurrent add and remove calls do not lose handlers.
    /// </summary>
    public event EventHandler ModifiedChanged
    {
      add
      {
        EventHandler original;
        EventHandler current = this.modifiedChanged;
        do
        {
          original = current;
          EventHandler combined = (EventHandler)Delegate.Combine((Delegate)original, (Delegate)value);
          current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.modifiedChanged, combined, original);
        }
        while ((object)current != (object)original);
      }

      remove
      {
        EventHandler original;
        EventHandler current = this.modifiedChanged;
        do
        {
          original = current;
          EventHandler combined = (EventHandler)Delegate.Remove((Delegate)original, (Delegate)value);
          current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.modifiedChanged, combined, original);
        }
        while ((object)current != (object)original);
      }
    }

    /// <summary>
    /// Returns the text-editor shortcut scope while focus is inside the SQL editor, and the
    /// profiler scope otherwise, including before the editor exists.
    /// </summary>
    public override string ShortcutContext
        => this.codeEditor == null || !((System.Windows.Forms.Control)this.codeEditor).ContainsFocus
            ? "SqlServerProfilerTracer"
            : "TextEditor";

    /// <summary>
    /// Null when the view's document is of another type. UpdateChangePropertiesStatus checks for
    /// that null, and the other handlers call members on it directly.
    /// </summary>
    private SqlServerProfilerDocument Document => this.DocumentView.Document as SqlServerProfilerDocument;

    public IDocumentView DocumentView => this.documentView;

    public bool Modified
    {
      get => this.modified;

      set
      {
        if (this.modified != value)
        {
          this.modified = value;
          this.OnModifiedChanged();
        }
      }
    }

    /// <summary>
    /// The control persists nothing of its own, so LoadFromXml and SaveToXml are empty. Split and
    /// column state goes through GetLayout and RestoreLayout.
    /// </summary>
    public bool HasDataToSerialize => false;

    public void LoadFromXml(XmlReader reader)
    {
    }

    public void SaveToXml(XmlWriter writer, bool forced = false)
    {
    }

    /// <summary>
    /// Grouping and sorting are cleared and customization is disabled, so rows stay in arrival
    /// order while they stream in and auto-scroll follows the end of the list. The timer is started
    /// only if it is not already running.
    /// </summary>
    public void BeginTracing()
    {
      this.isTracing = true;
      this.gridView.ClearGrouping();
      this.gridView.ClearSorting();
      this.SetCustomizationEnabled(false);
      if (!this.refreshTimer.Enabled)
      {
        this.refreshTimer.Start();
      }
    }

    /// <summary>
    /// Restores customization, including any filter saved when tracing began, and stops polling. A
    /// final RefreshRows picks up rows that arrived after the last tick.
    /// </summary>
    public void EndTracing()
    {
      this.isTracing = false;
      this.SetCustomizationEnabled(true);
      if (this.refreshTimer.Enabled)
      {
        this.refreshTimer.Stop();
      }

      this.RefreshRows();
    }

    private void OnModifiedChanged() => this.modifiedChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// A single search item with no chained target; SearchTarget chooses the actual target.
    /// </summary>
    public int ItemCount => 1;

    public ITextSearchProvider NextTarget => null;

    /// <summary>
    /// Delegates to the focused child control when that control can search itself; otherwise the
    /// grid is searched.
    /// </summary>
    public ITextSearchProvider SearchTarget
    {
      get
      {
        return this.ActiveControl is ITextSearchProvider ? ((ITextSearchProvider)this.ActiveControl).SearchTarget : (ITextSearchProvider)this.gridControl;
      }
    }

    /// <summary>
    /// Splitter positions are saved as fractions of the container size so they still fit after a
    /// resize; for example, a splitter at 328 in a 533-pixel-high container saves about 0.615. The
    /// width of every grid column, hidden ones included, is saved under the column name.
    /// </summary>
    public XmlProfilerControlLayout GetLayout()
    {
      var layout = new XmlProfilerControlLayout()
      {
        HorizontalSplitPosition = (float)this.splitContainer.SplitterPosition / (float)this.splitContainer.Height,
        VerticalSplitPosition = (float)this.splitContainerBottom.SplitterPosition / (float)this.splitContainerBottom.Width,
        LayoutMode = this.GetLayoutMode(),
      };
      foreach (GridColumn column in this.gridView.Columns)
      {
        var columnLayout = new XmlColumnLayout
        {
          ColumnName = column.Name,
          Width = column.Width
        };
        layout.MainGrid.Columns.Add(columnLayout);
      }

      return layout;
    }

    /// <summary>
    /// A null layout is ignored. The mode is applied first, then the saved ratios replace the
    /// bottom splitter position that SetLayoutMode chose; for example, 0.615 × 533 converts to 328.
    /// Widths are restored only for columns that exist by that name and are visible.
    /// </summary>
    public void RestoreLayout(XmlProfilerControlLayout layout)
    {
      if (layout == null)
      {
        return;
      }

      this.SetLayoutMode(layout.LayoutMode);
      this.splitContainer.SplitterPosition = Convert.ToInt32(this.splitContainer.Height * layout.HorizontalSplitPosition);
      this.splitContainerBottom.SplitterPosition = Convert.ToInt32(this.splitContainerBottom.Width * layout.VerticalSplitPosition);
      foreach (XmlColumnLayout columnLayout in layout.MainGrid.Columns)
      {
        var column = this.gridView.Columns.ColumnByName(columnLayout.ColumnName);
        if (column != null && column.VisibleIndex != -1)
        {
          column.Width = columnLayout.Width;
        }
      }
    }

    /// <summary>
    /// EditorMode wins if its button is pushed, then PropertyMode. Any other state, including no
    /// button pushed, reads as FullMode.
    /// </summary>
    private ProfilerLayoutMode GetLayoutMode()
    {
      if (this.editorModeButton.Pushed)
      {
        return ProfilerLayoutMode.EditorMode;
      }

      return this.propertyModeButton.Pushed ? ProfilerLayoutMode.PropertyMode : ProfilerLayoutMode.FullMode;
    }

    /// <summary>
    /// EditorMode moves the splitter to the full width so the editor fills the area, and
    /// PropertyMode moves it to 0 so the property grid fills it. Both first drop the panel minimums
    /// to 0, because the 400-pixel minimums would block those extreme positions. FullMode restores
    /// the minimums and centres the splitter; for example, an 821-pixel container with a 5-pixel
    /// splitter gets (821 − 5) / 2 = 408. The editor bar is hidden only in PropertyMode.
    /// </summary>
    private void SetLayoutMode(ProfilerLayoutMode mode)
    {
      switch (mode)
      {
        case ProfilerLayoutMode.EditorMode:
          this.editorModeButton.Pushed = true;
          this.propertyModeButton.Pushed = this.fullModeButton.Pushed = false;
          this.splitContainerBottom.Panel1.MinSize = this.splitContainerBottom.Panel2.MinSize = 0;
          this.splitContainerBottom.SplitterPosition = this.splitContainerBottom.Width;
          this.tlpEditorBar.Visible = true;
          break;
        case ProfilerLayoutMode.PropertyMode:
          this.propertyModeButton.Pushed = true;
          this.editorModeButton.Pushed = this.fullModeButton.Pushed = false;
          this.splitContainerBottom.Panel1.MinSize = this.splitContainerBottom.Panel2.MinSize = 0;
          this.splitContainerBottom.SplitterPosition = 0;
          this.tlpEditorBar.Visible = false;
          break;
        case ProfilerLayoutMode.FullMode:
          this.fullModeButton.Pushed = true;
          this.editorModeButton.Pushed = this.propertyModeButton.Pushed = false;
          this.splitContainerBottom.Panel1.MinSize = this.splitContainerBottom.Panel2.MinSize = 400;
          this.splitContainerBottom.SplitterPosition = (this.splitContainerBottom.Width - this.splitContainerBottom.SplitterBounds.Size.Width) / 2;
          this.tlpEditorBar.Visible = true;
          break;
      }

      // The splitter is locked in both single-pane modes, where the minimums are 0, and can be
      // dragged only in FullMode.
      this.splitContainerBottom.IsSplitterFixed = this.splitContainerBottom.Panel1.MinSize == 0;
    }

    /// <summary>
    /// Columns are generated from the source and then adjusted by name. The indexer lookups require
    /// the ProfilerEventsFields, #, Name, Timestamp and TextData columns to exist. cpu_time and
    /// duration are optional and are looked up with null checks. ProfilerEventsFields holds each
    /// row's EventFieldSet, which GetScript and FillPropertyGrid read, so it is hidden from the
    /// view, the customization form and the expression editor.
    /// </summary>
    public void BindEvents(TraceDataSource events)
    {
      this.eventCollection = events;
      this.gridView.BeginInit();
      this.gridView.DataController.ValuesCacheMode = CacheRowValuesMode.CacheAll;
      this.gridControl.DataSource = events;
      this.gridView.PopulateColumns();
      this.gridView.BestFitColumns();

      this.gridView.Columns["ProfilerEventsFields"].VisibleIndex = -1;
      this.gridView.Columns["ProfilerEventsFields"].OptionsColumn.ShowInCustomizationForm = false;
      this.gridView.Columns["ProfilerEventsFields"].OptionsColumn.ShowInExpressionEditor = false;
      this.gridView.Columns["#"].Width = 40;
      this.gridView.Columns["Name"].Width = 200;
      this.gridView.Columns["Timestamp"].Width = 170;
      this.gridView.Columns["Timestamp"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      var format = CultureInfo.CurrentCulture.DateTimeFormat;
      // Inserts milliseconds after the seconds in the culture's long time pattern; for example,
      // "h:mm:ss tt" becomes "h:mm:ss.fff tt". A pattern without seconds is left unchanged.
      var longTime = Regex.Replace(format.LongTimePattern, "(:ss|:s)", "$1.fff");
      this.gridView.Columns["Timestamp"].DisplayFormat.FormatString = string.Format("{0} {1}", format.ShortDatePattern, longTime);
      this.gridView.Columns["TextData"].Caption = "Text Data";
      this.gridView.Columns["TextData"].Width = 300;
      this.gridView.Columns["TextData"].MaxWidth = 500;
      var column = this.gridView.Columns.ColumnByFieldName("cpu_time");
      if (column != null)
      {
        column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        // Thousands separators and no decimals; for example, 1234567 shows as 1,234,567.
        column.DisplayFormat.FormatString = "#,##0";
      }

      column = this.gridView.Columns.ColumnByFieldName("duration");
      if (column != null)
      {
        column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        // "#,#" groups digits like "#,##0", but a zero value displays as an empty string.
        column.DisplayFormat.FormatString = "#,#";
      }

      this.gridView.EndInit();
      // Reset so that the first refresh after binding treats any existing rows as new.
      this.lastRowCount = 0;
    }

    /// <summary>
    /// Runs at most once; a later call returns early. The editor is a read-only inplace viewer with
    /// no gutter, outlining or contours, and its popup menu id is cleared because right-click and
    /// the Apps key are handled here to show editorPopupMenu. It is added to Panel1 after
    /// lbWatermark, so it sits behind the label in the z-order and the label stays visible over it.
    /// </summary>
    private void InitializeEditor()
    {
      if (this.codeEditor != null)
      {
        return;
      }

      this.codeEditor = (ICodeEditor)ServiceManager.TextEditors.CreateEditor(TextEditorType.SqlStructuredQuery, null);
      this.codeEditor.SetProperty("Inplaced", true);
      this.codeEditor.SetProperty("GutterVisible", false);
      this.codeEditor.SetProperty("AllowOutlining", false);
      this.codeEditor.SetProperty("DrawLineModifiers", false);
      this.codeEditor.SetProperty("DrawStatementContours", false);
      this.codeEditor.SetProperty("BorderVisible", true);
      this.codeEditor.SetProperty("PopupMenuId", null);
      this.codeEditor.ReadOnly = true;
      ServiceManager.GetService<ILanguageService>().CreateEditorSource(this.codeEditor);
      this.codeEditor.EditorSource.Moniker = "2F330025-2448-44C3-9F43-893BF0EC3DA5";
      this.codeEditor.MouseAction += new EventHandler<TextMouseEventArgs>(this.CodeEditor_MouseAction);
      this.codeEditor.KeyUp += new KeyEventHandler(this.CodeEditor_KeyUp);
      Control editorControl = this.codeEditor as Control;
      editorControl.Dock = DockStyle.Fill;
      this.splitContainerBottom.Panel1.Controls.Add(editorControl);
      this.InitializeEditorButtons();
    }

    /// <summary>
    /// The word-wrap and line-number toggles go into columns 1 and 2 of the editor bar; column 0 is
    /// a fixed 2-pixel spacer. Both start unpushed.
    /// </summary>
    private void InitializeEditorButtons()
    {
      this.wordWrapButton = new TransparentButton
      {
        Margin = new System.Windows.Forms.Padding(0),
        Anchor = AnchorStyles.Left,
        ImageLocation = ImageLocation.MiddleCenter
      };
      this.wordWrapButton.ToolTip = TextCompareSR.WordWrapCmdTooltip;
      this.wordWrapButton.Size = new Size(24, 24);
      this.wordWrapButton.ImageList = ServiceManager.Images.ImageList;
      this.wordWrapButton.ImageIndex = ServiceManager.Images.GetImageIndex(212);
      this.wordWrapButton.Click += new EventHandler(this.WordWrapButton_Click);
      this.wordWrapButton.Name = "btWrap";
      this.tlpEditorBar.Controls.Add(this.wordWrapButton, 1, 0);
      this.lineNumbersButton = new TransparentButton
      {
        Margin = new System.Windows.Forms.Padding(0),
        Anchor = AnchorStyles.Left,
        ImageLocation = ImageLocation.MiddleCenter
      };
      this.lineNumbersButton.ToolTip = TextCompareSR.ShowLineNumbersCmdTooltip;
      this.lineNumbersButton.Size = new Size(24, 24);
      this.lineNumbersButton.ImageList = ServiceManager.Images.ImageList;
      this.lineNumbersButton.ImageIndex = ServiceManager.Images.GetImageIndex(218);
      this.lineNumbersButton.Click += new EventHandler(this.LineNumbersButton_Click);
      this.lineNumbersButton.Name = "btShowNumbers";
      this.tlpEditorBar.Controls.Add(this.lineNumbersButton, 2, 0);
    }

    /// <summary>
    /// The buttons take columns 0–2 of the right-anchored layout bar, with the fixed 2-pixel column
    /// 3 as a right margin. None starts pushed, so GetLayoutMode reports FullMode until a mode is
    /// set.
    /// </summary>
    private void InitializeLayoutButtons()
    {
      this.editorModeButton = new TransparentButton
      {
        Margin = new System.Windows.Forms.Padding(0),
        Anchor = AnchorStyles.Right,
        ImageLocation = ImageLocation.MiddleCenter
      };
      this.editorModeButton.ToolTip = SqlTraceSR.ProfilerControlEditorLayoutMode;
      this.editorModeButton.Size = new Size(24, 24);
      this.editorModeButton.ImageList = ServiceManager.Images.ImageList;
      this.editorModeButton.ImageIndex = ServiceManager.Images.GetImageIndex(10302);
      this.editorModeButton.Name = "btEditorMode";
      this.editorModeButton.Click += new EventHandler(this.EditorModeButton_Click);
      this.tlpLayoutBar.Controls.Add(this.editorModeButton, 0, 0);
      this.propertyModeButton = new TransparentButton
      {
        Margin = new System.Windows.Forms.Padding(0),
        Anchor = AnchorStyles.Right,
        ImageLocation = ImageLocation.MiddleCenter
      };
      this.propertyModeButton.ToolTip = SqlTraceSR.ProfilerControlPropertyLayoutMode;
      this.propertyModeButton.Size = new Size(24, 24);
      this.propertyModeButton.ImageList = ServiceManager.Images.ImageList;
      this.propertyModeButton.ImageIndex = ServiceManager.Images.GetImageIndex(10303);
      this.propertyModeButton.Name = "btPropertyMode";
      this.propertyModeButton.Click += new EventHandler(this.PropertyModeButton_Click);
      this.tlpLayoutBar.Controls.Add(this.propertyModeButton, 1, 0);
      this.fullModeButton = new TransparentButton
      {
        Margin = new System.Windows.Forms.Padding(0),
        Anchor = AnchorStyles.Right,
        ImageLocation = ImageLocation.MiddleCenter
      };
      this.fullModeButton.ToolTip = SqlTraceSR.ProfilerControlFullLayoutMode;
      this.fullModeButton.Size = new Size(24, 24);
      this.fullModeButton.ImageList = ServiceManager.Images.ImageList;
      this.fullModeButton.ImageIndex = ServiceManager.Images.GetImageIndex(10304);
      this.fullModeButton.Name = "btFullMode";
      this.fullModeButton.Click += new EventHandler(this.FullModeButton_Click);
      this.tlpLayoutBar.Controls.Add(this.fullModeButton, 2, 0);
    }

    /// <summary>
    /// Caption, hint, image and shortcut text are copied from the standard SelectAll and Copy
    /// commands so the editor menu matches them. The items' own click handlers act on the editor
    /// text, not the grid. Adding the items to components ties their disposal to this control.
    /// </summary>
    private void InitializePopupMenu()
    {
      this.popupProvider = new ServerEventProfilerPopupProvider();
      this.barManager.Images = ServiceManager.Images.ImageList;
      ICommand selectAllCommmand = ServiceManager.Commands.FindCommand("SelectAll", "Standard");
      this.buttonItemSelectAll.Caption = selectAllCommmand.Text;
      this.buttonItemSelectAll.Hint = selectAllCommmand.ToolTip;
      this.buttonItemSelectAll.ImageIndex = ServiceManager.Images.GetImageIndex(selectAllCommmand.ImageId);
      this.buttonItemSelectAll.ShortcutKeyDisplayString = SytaTorUtils.GetShortcut("Global", selectAllCommmand);
      this.editorPopupMenu.AddItem(this.buttonItemSelectAll);
      this.components.Add(this.buttonItemSelectAll);
      ICommand copyCommmand = ServiceManager.Commands.FindCommand("Copy", "Standard");
      this.buttonItemCopy.Caption = copyCommmand.Text;
      this.buttonItemCopy.Hint = copyCommmand.ToolTip;
      this.buttonItemCopy.ImageIndex = ServiceManager.Images.GetImageIndex(copyCommmand.ImageId);
      this.buttonItemCopy.ShortcutKeyDisplayString = SytaTorUtils.GetShortcut("Global", copyCommmand);
      this.editorPopupMenu.AddItem(this.buttonItemCopy);
      this.components.Add(this.buttonItemCopy);
    }

    /// <summary>
    /// Handlers on the control: ChangeTraceProperties, ClearTraceWindow, AutoScrollWindow,
    /// StartTrace, StopTrace and CopyCell. Handlers on popupProvider for the row menu: StartTrace,
    /// StopTrace, CopyCell, both scripting commands, SelectAll and Copy.
    /// </summary>
    private void RegisterCommands()
    {
      this.RegisterCommandHandlers("ChangeTraceProperties", "ServerEventProfiler", this.ExecuteChangeTraceProperties, this.UpdateChangePropertiesStatus);
      this.RegisterCommandHandlers("ClearTraceWindow", "ServerEventProfiler", this.ExecuteClearTraceWindow, this.UpdateRowsCommandStatus);
      this.RegisterCommandHandlers("AutoScrollWindow", "ServerEventProfiler", this.ExecuteAutoScroll, this.UpdateAutoScrollStatus);
      this.RegisterCommandHandlers("StartTrace", "ServerEventProfiler", this.ExecuteStartTrace, this.UpdateStartTraceStatus);
      this.popupProvider.RegisterCommandHandlers("StartTrace", "ServerEventProfiler", this.ExecuteStartTrace, this.UpdateStartTraceStatus);
      this.RegisterCommandHandlers("StopTrace", "ServerEventProfiler", this.ExecuteStopTrace, this.UpdateStopTraceStatus);
      this.popupProvider.RegisterCommandHandlers("StopTrace", "ServerEventProfiler", this.ExecuteStopTrace, this.UpdateStopTraceStatus);
      this.popupProvider.RegisterCommandHandlers("ScriptChangesToQuery", "Document", this.ExecuteScriptToQuery, this.UpdateScriptCommandStatus);
      this.popupProvider.RegisterCommandHandlers("ScriptChangesToClipboard", "Document", this.ExecuteScriptToClipboard, this.UpdateScriptCommandStatus);
      this.popupProvider.RegisterCommandHandlers("SelectAll", "Standard", this.ExecuteSelectAll, this.UpdateRowsCommandStatus);
      this.popupProvider.RegisterCommandHandlers("Copy", "Standard", this.ExecuteCopy, this.UpdateRowsCommandStatus);
      this.RegisterCommandHandlers("CopyCell", "Standard", this.ExecuteCopyCell, this.UpdateDocumentCommandStatus);
      this.popupProvider.RegisterCommandHandlers("CopyCell", "Standard", this.ExecuteCopyCell, this.UpdateDocumentCommandStatus);
    }

    /// <summary>
    /// Does nothing while the menu is already open. Copy is enabled only when text is selected and
    /// Select All only when the editor has text, both checked at the moment the menu opens.
    /// </summary>
    private void ShowEditorPopup(ITextEditor editor, Point location)
    {
      if (!this.editorPopupMenu.Opened)
      {
        this.buttonItemCopy.Enabled = !string.IsNullOrEmpty(editor.SelectedText);
        this.buttonItemSelectAll.Enabled = !editor.IsEmpty;
        this.editorPopupMenu.ShowPopup(location);
      }
    }

    /// <summary>
    /// Makes two passes over the selected rows. The first pass stops at the first row with a text
    /// field, whose event name is not already excluded, for which UpdateExcludedEvents returns
    /// true; that call fixes the set of event names to skip. The second pass appends each remaining
    /// row's text, read from the event fields or, failing that, the global fields. With allRows
    /// false, collection stops at 100 texts, which is the limit the preview editor uses.
    /// </summary>
    private string GetScript(bool allRows = true)
    {
      if (this.gridView.SelectedRowsCount == 0)
      {
        return string.Empty;
      }

      var excludedEvents = new HashSet<string>();
      var count = 0;
      int[] selectedRows = this.gridView.GetSelectedRows();
      foreach (var rowHandle in selectedRows)
      {
        var fields = this.gridView.GetRowValue(rowHandle, "ProfilerEventsFields") as EventFieldSet;
        if (fields != null && !string.IsNullOrEmpty(fields.GetTextFieldKey()) && !excludedEvents.Contains(fields.GetEventName()) && UpdateExcludedEvents(fields.GetEventName(), excludedEvents))
        {
          break;
        }
      }

      StringBuilder script = new StringBuilder();
      // For example, selecting sql_batch_starting and sql_batch_completed: the first pass stops at
      // the starting event and excludes the completed one, so only one text is emitted here.
      foreach (var rowHandle in selectedRows)
      {
        var fields = this.gridView.GetRowValue(rowHandle, "ProfilerEventsFields") as EventFieldSet;
        if (fields != null && !string.IsNullOrEmpty(fields.GetTextFieldKey()) && !excludedEvents.Contains(fields.GetEventName()))
        {
          var text = fields.GetEventFieldValue(fields.GetTextFieldKey()) ?? fields.GetGlobalFieldValue(fields.GetTextFieldKey());
          if (text != null)
          {
            if (count > 0)
            {
              // GO goes before every text except the first; texts A, B and C give A, GO, B, GO, C,
              // with each GO on its own line.
              script.Append("\r\nGO").AppendLine();
            }

            script.Append(text.ToString());
            count++;
          }

          if (!allRows && count == 100)
          {
            break;
          }
        }
      }

      // Added whenever more than one row is selected, even if only one text was emitted, as in the
      // batch start and completion pair.
      if (this.gridView.SelectedRowsCount > 1)
      {
        script.Append("\r\nGO");
      }

      return script.ToString();
    }

    /// <summary>
    /// With several rows selected, the sp_statement events are excluded up front. A batch or rpc
    /// starting event replaces the set with every completed and statement-level event; a completed
    /// event replaces it with every starting and statement-level event. Both return true so the
    /// caller's scan stops. A statement starting or completed event excludes its counterpart unless
    /// it is itself excluded. Those cases and every other name return false, so the scan continues.
    /// </summary>
    private bool UpdateExcludedEvents(string eventName, ICollection<string> excludedEvents)
    {
      if (this.gridView.SelectedRowsCount > 1)
      {
        if (!excludedEvents.Contains("sp_statement_starting") || !excludedEvents.Contains("sp_statement_completed"))
        {
          excludedEvents.Add("sp_statement_starting");
          excludedEvents.Add("sp_statement_completed");
        }
      }

      switch (eventName)
      {
        case "sql_batch_starting":
        case "rpc_starting":
          excludedEvents.Clear();
          excludedEvents.Add("sql_batch_completed");
          excludedEvents.Add("sql_statement_starting");
          excludedEvents.Add("sql_statement_completed");
          excludedEvents.Add("rpc_completed");
          excludedEvents.Add("sp_statement_starting");
          excludedEvents.Add("sp_statement_completed");
          return true;
        case "sql_batch_completed":
        case "rpc_completed":
          excludedEvents.Clear();
          excludedEvents.Add("sql_batch_starting");
          excludedEvents.Add("sql_statement_starting");
          excludedEvents.Add("sql_statement_completed");
          excludedEvents.Add("rpc_starting");
          excludedEvents.Add("sp_statement_starting");
          excludedEvents.Add("sp_statement_completed");
          return true;
        case "sql_statement_starting":
          if (!excludedEvents.Contains("sql_statement_starting"))
          {
            excludedEvents.Add("sql_statement_completed");
          }
          else
          {
            return false;
          }

          break;
        case "sql_statement_completed":
          if (!excludedEvents.Contains("sql_statement_completed"))
          {
            excludedEvents.Add("sql_statement_starting");
          }
          else
          {
            return false;
          }

          break;
      }

      return false;
    }

    /// <summary>
    /// Empties both detail panes and shows the watermark. UpdateDetails hides the watermark again
    /// only when the new script is non-empty.
    /// </summary>
    private void ClearDetails()
    {
      this.propertyGridControl.Rows.Clear();
      this.codeEditor.Text = string.Empty;
      this.lbWatermark.Visible = true;
    }

    /// <summary>
    /// Called from the selection timer. The overlay appears only above 100 selected rows. With no
    /// selection, the panes are only cleared. Otherwise the property grid is rebuilt and the editor
    /// gets the script capped at 100 texts.
    /// </summary>
    private void UpdateDetails()
    {
      if (this.gridView.SelectedRowsCount > 100)
      {
        this.ShowWaitOverlay();
      }

      this.ClearDetails();
      if (this.gridView.SelectedRowsCount == 0)
      {
        return;
      }

      this.FillPropertyGrid();
      this.codeEditor.Text = this.GetScript(false);
      this.lbWatermark.Visible = this.codeEditor.IsEmpty;
      this.CloseWaitOverlay();
    }

    private void ShowWaitOverlay() => this.waitOverlay = WaitOverlayControl.Show(this, 0);

    private void CloseWaitOverlay() => WaitOverlayControl.Close(ref this.waitOverlay);

    /// <summary>
    /// After BestFit, the width beside the row headers is split evenly across the records. The
    /// remainder of the integer division goes to the header, and each record then shrinks by
    /// RecordCount + 1 pixels, applied only if it stays at or above RecordMinWidth. For example,
    /// width 405, header 120 and 2 records give 142 each, a header of 405 − 284 = 121, and a record
    /// width of 139. With no records, the header takes the full width.
    /// </summary>
    private void AdjustPropertyGridWidths()
    {
      this.propertyGridControl.BestFit();
      var width = 0;
      if (this.propertyGridControl.RecordCount > 0)
      {
        width = (this.propertyGridControl.Width - this.propertyGridControl.RowHeaderWidth) / this.propertyGridControl.RecordCount;
      }

      this.propertyGridControl.RowHeaderWidth = this.propertyGridControl.Width - (this.propertyGridControl.RecordCount * width);

      width -= this.propertyGridControl.RecordCount + 1;
      if (width >= this.propertyGridControl.RecordMinWidth)
      {
        this.propertyGridControl.RecordWidth = width;
      }
    }

    /// <summary>
    /// Builds a two-row DataTable from the first selected row that has a field set. Its columns are
    /// the global keys followed by the event keys; row 0 holds values and row 1 holds descriptions,
    /// which are empty for global fields. Every later row is merged in: a value that differs from
    /// row 0, ignoring case, blanks that cell, and an event description that also differs blanks
    /// the description. Columns the later row lacks are left alone. In the vertical grid each
    /// column becomes a grid row and each table row a record, so only the values common to the
    /// whole selection remain.
    /// </summary>
    private void FillPropertyGrid()
    {
      try
      {
        this.propertyGridControl.BeginDataUpdate();
        this.propertyGridControl.DataSource = null;
        DataTable table = null;
        var globalCount = 0;
        foreach (var rowHandle in this.gridView.GetSelectedRows())
        {
          var fields = this.gridView.GetRowValue(rowHandle, "ProfilerEventsFields") as EventFieldSet;
          if (fields == null)
          {
            continue;
          }

          if (table == null)
          {
            table = new DataTable();

            var values = new ArrayList(fields.GetGlobalFieldKeys().Count + fields.GetEventFieldKeys().Count);
            var captions = new ArrayList(values.Count);
            foreach (string name in fields.GetGlobalFieldKeys())
            {
              table.Columns.Add(new DataColumn
              {
                Caption = fields.GetGlobalFieldDisplayName(name),
                ColumnName = name
              });
              values.Add(fields.GetGlobalFieldValue(name));
              captions.Add(string.Empty);
            }

            foreach (string name in fields.GetEventFieldKeys())
            {
              table.Columns.Add(new DataColumn
              {
                Caption = fields.GetEventFieldDisplayName(name),
                ColumnName = name
              });
              values.Add(fields.GetEventFieldValue(name));
              captions.Add(fields.GetEventFieldDescription(name));
            }

            table.Rows.Add(values.ToArray());
            table.Rows.Add(captions.ToArray());
            table.AcceptChanges();
            // Columns with an index below this count are global fields; this boundary later splits
            // the grid rows into the two categories.
            globalCount = fields.GetGlobalFieldKeys().Count;
          }
          else
          {
            for (var index = 0; index < table.Columns.Count; index++)
            {
              var columnName = table.Columns[index].ColumnName;
              var globalValue = fields.GetGlobalFieldValue(columnName);
              if (globalValue == null)
              {
                var eventValue = fields.GetEventFieldValue(columnName);
                if (eventValue != null && !string.Equals(table.Rows[0][columnName].ToString(), eventValue.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                  table.Rows[0][columnName] = string.Empty;

                  var caption = table.Rows[1][columnName].ToString();
                  if (!string.IsNullOrEmpty(caption) && !string.Equals(fields.GetEventFieldDescription(columnName), caption, StringComparison.OrdinalIgnoreCase))
                  {
                    table.Rows[1][columnName] = string.Empty;
                  }
                }
              }
              else if (!string.Equals(table.Rows[0][columnName].ToString(), globalValue.ToString(), StringComparison.OrdinalIgnoreCase))
              {
                table.Rows[0][columnName] = string.Empty;
              }
            }
          }
        }

        // Nothing to show if no selected row had a field set or the first one had no keys. The
        // finally block still ends the data update, and the width adjustment is skipped.
        if (table == null || table.Columns.Count == 0)
        {
          return;
        }

        this.propertyGridControl.DataSource = table;

        var globalGroup = new CategoryRow();
        globalGroup.Properties.Caption = SqlTraceSR.CategoryRowGlobalCaption;

        var eventGroup = new CategoryRow();
        eventGroup.Properties.Caption = SqlTraceSR.CategoryRowEventCaption;

        // Relies on Rows[columnIndex] matching table column columnIndex. Each row is made
        // read-only and placed under the Global or Event category by its index.
        for (var columnIndex = 0; columnIndex < table.Columns.Count; columnIndex++)
        {
          if (table.Rows[0][table.Columns[columnIndex]] != null)
          {
            this.propertyGridControl.Rows[columnIndex].Properties.ReadOnly = true;

            if (columnIndex < globalCount)
            {
              globalGroup.ChildRows.Add(this.propertyGridControl.Rows[columnIndex]);
            }
            else
            {
              eventGroup.ChildRows.Add(this.propertyGridControl.Rows[columnIndex]);
            }
          }
        }

        // The generated rows now sit under the categories, so the flat list is replaced by the
        // categories. The Global category is added only when the first row had global fields.
        this.propertyGridControl.Rows.Clear();
        if (globalCount > 0)
        {
          this.propertyGridControl.Rows.Add(globalGroup);
        }

        this.propertyGridControl.Rows.Add(eventGroup);
      }
      finally
      {
        this.propertyGridControl.EndDataUpdate();
      }

      this.AdjustPropertyGridWidths();
    }

    /// <summary>
    /// Does nothing before the handle exists, which BeginInvoke needs, or while the row count is
    /// unchanged. Otherwise ScrollToNewRows is queued to run later on the grid's UI thread.
    /// </summary>
    private void RefreshRows()
    {
      if (!this.IsHandleCreated || this.lastRowCount == this.gridView.RowCount)
      {
        return;
      }

      this.gridControl.BeginInvoke(new MethodInvoker(this.ScrollToNewRows));
    }

    /// <summary>
    /// Disabling saves the active filter and clears column filters so no incoming row is hidden
    /// while tracing. Enabling reapplies a saved filter if there is one. Enabling with no saved
    /// filter takes the else branch, which saves the current filter and clears filters again.
    /// </summary>
    private void SetCustomizationEnabled(bool enabled)
    {
      this.gridView.BeginUpdate();
      this.gridView.OptionsCustomization.AllowColumnMoving = enabled;
      this.gridView.OptionsCustomization.AllowGroup = enabled;
      this.gridView.OptionsCustomization.AllowSort = enabled;
      this.gridView.OptionsCustomization.AllowFilter = enabled;
      if (enabled && !string.IsNullOrEmpty(this.savedFilterString))
      {
        this.gridView.ActiveFilterString = this.savedFilterString;
      }
      else
      {
        this.savedFilterString = this.gridView.ActiveFilterString;
        this.gridView.ClearColumnsFilter();
      }

      this.gridView.EndUpdate();
    }

    /// <summary>
    /// A semi-transparent gray on dark styles and a pale yellow on light ones mark empty cells. The
    /// watermark takes the editor's background so it blends into the editor behind it.
    /// </summary>
    protected override void OnVisualStyleChanged(IVisualStyleService visualStyle)
    {
      base.OnVisualStyleChanged(visualStyle);
      this.emptyCellColor = visualStyle.IsDark ? Color.FromArgb(100, 100, 100, 100) : Color.FromArgb(100, 255, 255, 235);
      this.lbWatermark.BackColor = (Color)this.codeEditor.GetProperty("BackColor");
      this.propertyGridControl.Appearance.ReadOnlyRecordValue.ForeColor = visualStyle.GetColor(SkinColors.PanelText);
      this.propertyGridControl.Appearance.ReadOnlyRow.ForeColor = visualStyle.GetColor(SkinColors.FocusBorderColor);
    }

    /// <summary>
    /// Base status: visible and enabled only while the document has a session defined. The other
    /// status handlers call this first and then adjust Enabled.
    /// </summary>
    private void UpdateDocumentCommandStatus(ICommand command, ref CommandStatus status, object parameter) => command.Visible = command.Enabled = this.Document.IsSessionDefined();

    private void UpdateChangePropertiesStatus(ICommand command, ref CommandStatus status, object parameter) => command.Visible = command.Enabled = (object)this.Document != null;

    /// <summary>
    /// Enabled follows only whether the grid has rows; visibility still follows the session.
    /// </summary>
    private void UpdateRowsCommandStatus(ICommand command, ref CommandStatus status, object parameter)
    {
      this.UpdateDocumentCommandStatus(command, ref status, parameter);
      command.Enabled = this.gridView.RowCount > 0;
    }

    private void UpdateStartTraceStatus(ICommand command, ref CommandStatus status, object parameter)
    {
      this.UpdateDocumentCommandStatus(command, ref status, parameter);
      command.Enabled &= !this.isTracing;
    }

    private void UpdateStopTraceStatus(ICommand command, ref CommandStatus status, object parameter)
    {
      this.UpdateDocumentCommandStatus(command, ref status, parameter);
      command.Enabled &= this.isTracing;
    }

    private void UpdateAutoScrollStatus(ICommand command, ref CommandStatus status, object parameter)
    {
      this.UpdateDocumentCommandStatus(command, ref status, parameter);
      command.Checked = this.gridView.OptionsNavigation.AutoFocusNewRow;
    }

    /// <summary>
    /// Enabled when the preview editor has text, meaning the selection produced at least one
    /// statement. The full, uncapped script is rebuilt when the command runs.
    /// </summary>
    private void UpdateScriptCommandStatus(ICommand command, ref CommandStatus status, object parameter)
    {
      this.UpdateRowsCommandStatus(command, ref status, parameter);
      command.Enabled = !string.IsNullOrEmpty(this.codeEditor.Text);
    }

    private void ExecuteChangeTraceProperties(ICommand command, ref CommandStatus status, object parameter) => this.Document.ChangeTraceProperties();

    /// <summary>
    /// Inside one grid update, clears the details, grouping, sorting and the bound events. It
    /// resets lastRowCount so the next refresh compares against an empty grid.
    /// </summary>
    private void ExecuteClearTraceWindow(ICommand command, ref CommandStatus status, object parameter)
    {
      this.ClearDetails();
      this.gridView.BeginUpdate();
      this.gridView.ClearGrouping();
      this.gridView.ClearSorting();
      this.eventCollection.Clear();
      this.lastRowCount = 0;
      this.gridView.EndUpdate();
    }

    /// <summary>
    /// Flips AutoFocusNewRow, which ScrollToNewRows checks and UpdateAutoScrollStatus shows as the
    /// checked state.
    /// </summary>
    private void ExecuteAutoScroll(ICommand command, ref CommandStatus status, object parameter) => this.gridView.OptionsNavigation.AutoFocusNewRow = !this.gridView.OptionsNavigation.AutoFocusNewRow;

    /// <summary>
    /// Start and stop are delegated to the document. isTracing, which gates these commands, changes
    /// only through BeginTracing and EndTracing.
    /// </summary>
    private void ExecuteStartTrace(ICommand command, ref CommandStatus status, object parameter) => this.Document.StartTrace();

    private void ExecuteStopTrace(ICommand command, ref CommandStatus status, object parameter) => this.Document.StopTrace();

    /// <summary>
    /// Opens the uncapped script in a new SQL document with this control's connection support. The
    /// overlay appears only above 100 selected rows.
    /// </summary>
    private void ExecuteScriptToQuery(ICommand command, ref CommandStatus status, object parameter)
    {
      if (this.gridView.SelectedRowsCount > 100)
      {
        this.ShowWaitOverlay();
      }

      DocumentUtils.OpenNewSqlDocument(this.GetScript(), this.GetDataConnectionSupport());
      this.CloseWaitOverlay();
    }

    private void ExecuteScriptToClipboard(ICommand command, ref CommandStatus status, object parameter)
    {
      if (this.gridView.SelectedRowsCount > 100)
      {
        this.ShowWaitOverlay();
      }

      ClipboardUtils.SetDataToClipboard(this.GetScript(), DataFormats.Text);
      this.CloseWaitOverlay();
    }

    private void ExecuteSelectAll(ICommand command, ref CommandStatus status, object parameter) => this.gridView.SelectAll();

    private void ExecuteCopy(ICommand command, ref CommandStatus status, object parameter) => this.Copy();

    /// <summary>
    /// Copies only the focused cell's value, unlike Copy, which copies the selected rows.
    /// </summary>
    private void ExecuteCopyCell(ICommand command, ref CommandStatus status, object parameter) => this.gridView.CopyFocusedValue();

    /// <summary>
    /// Records the row under the press. Negative handles, which are not data rows, disable the drag
    /// selection in GridView_MouseMove.
    /// </summary>
    private void GridView_MouseDown(object sender, MouseEventArgs e) => this.mouseDownRowHandle = this.gridView.CalcHitInfo(new Point(e.X, e.Y)).RowHandle;

    /// <summary>
    /// Drag selection: each time the pointer enters a different row while a press is active, the
    /// selection becomes the range from the pressed row to that row. For example, pressing on row 3
    /// and moving to 7 selects rows 3–7; moving back to 5 shrinks it to 3–5.
    /// </summary>
    private void GridView_MouseMove(object sender, MouseEventArgs e)
    {
      var rowHandle = this.gridView.CalcHitInfo(new Point(e.X, e.Y)).RowHandle;
      if (this.mouseMoveRowHandle != rowHandle)
      {
        this.mouseMoveRowHandle = rowHandle;
        if (this.mouseDownRowHandle > -1 && this.mouseMoveRowHandle > -1)
        {
          this.gridView.BeginSelection();
          this.gridView.ClearSelection();
          this.gridView.SelectRange(this.mouseDownRowHandle, this.mouseMoveRowHandle);
          this.gridView.EndSelection();
        }
      }
    }

    /// <summary>
    /// Ends any drag, so plain pointer moves no longer change the selection.
    /// </summary>
    private void GridView_MouseUp(object sender, MouseEventArgs e)
    {
      this.mouseDownRowHandle = -1;
      this.mouseMoveRowHandle = -1;
    }

    /// <summary>
    /// Only the first change starts the timer. Further changes within the next 200 ms are covered
    /// by the single UpdateDetails call on the tick.
    /// </summary>
    private void GridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (!this.selectionTimer.Enabled)
      {
        this.selectionTimer.Start();
      }
    }

    /// <summary>
    /// Row and empty-area menus open the shell popup with the selected row handles and
    /// popupProvider's handlers. In the column header menu, the column chooser item is disabled
    /// while only one column is visible.
    /// </summary>
    private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      var selectedRows = this.gridView.GetSelectedRows();
      if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
      {
        ServiceManager.CommandBars.ShowPopup(this.gridControl.PointToScreen(e.Point), selectedRows, this.popupProvider);
      }
      else if (e.MenuType == GridMenuType.Column)
      {
        foreach (DXMenuItem item in (e.Menu as DXSubMenuItem).Items)
        {
          if ((GridStringId?)item.Tag == GridStringId.MenuColumnColumnCustomization)
          {
            item.Enabled = this.gridView.VisibleColumns.Count > 1;
          }
        }
      }
    }

    /// <summary>
    /// Empty or null cells of unselected rows are tinted so gaps stand out; selected rows keep the
    /// selection colours.
    /// </summary>
    private void GridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      if (!this.gridView.IsRowSelected(e.RowHandle) && string.IsNullOrEmpty(e.CellValue?.ToString()))
      {
        e.Appearance.BackColor = this.emptyCellColor;
      }
    }

    /// <summary>
    /// A cell whose value is a CellError draws the grid's error icon, with the error message as the
    /// icon text.
    /// </summary>
    private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      if (e.Cell is GridCellInfo && e.CellValue is CellError)
      {
        CellError cellError = e.CellValue as CellError;
        ((GridCellInfo)e.Cell).ViewInfo.ErrorIconText = cellError.GetMessage();
        ((GridCellInfo)e.Cell).ViewInfo.ShowErrorIcon = true;
      }
    }

    private void PropertyGridControl_SizeChanged(object sender, EventArgs e) => this.AdjustPropertyGridWidths();

    /// <summary>
    /// A right-click opens the editor menu at the mouse position.
    /// </summary>
    private void CodeEditor_MouseAction(object sender, TextMouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        this.ShowEditorPopup((ITextEditor)sender, Control.MousePosition);
      }
    }

    /// <summary>
    /// The Apps key opens the menu at the caret, converted from editor client coordinates to screen
    /// coordinates.
    /// </summary>
    private void CodeEditor_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Apps)
      {
        var editor = (ITextEditor)sender;
        var caret = editor.CaretPosition;
        this.ShowEditorPopup(editor, ((Control)sender).PointToScreen(editor.PosToClient(caret.X, caret.Y)));
      }
    }

    /// <summary>
    /// Copies only the editor's selected text, as plain text.
    /// </summary>
    private void ButtonItemCopy_ItemClick(object sender, ItemClickEventArgs e) => ClipboardUtils.SetDataToClipboard(this.codeEditor.SelectedText, DataFormats.Text);

    /// <summary>
    /// Runs the standard SelectAll command on the editor, not on the grid.
    /// </summary>
    private void ButtonItemSelectAll_ItemClick(object sender, ItemClickEventArgs e)
    {
      var command = ServiceManager.Commands.FindCommand("SelectAll", "Standard");
      this.codeEditor.InvokeCommand(command, null);
    }

    /// <summary>
    /// Flips the toggle and writes its new state to the editor.
    /// </summary>
    private void WordWrapButton_Click(object sender, EventArgs e)
    {
      var button = this.wordWrapButton;
      button.Pushed = !button.Pushed;
      this.codeEditor.SetProperty("WordWrap", this.wordWrapButton.Pushed);
    }

    private void LineNumbersButton_Click(object sender, EventArgs e)
    {
      var button = this.lineNumbersButton;
      button.Pushed = !button.Pushed;
      this.codeEditor.SetProperty("ShowLineNumbers", this.lineNumbersButton.Pushed);
    }

    /// <summary>
    /// Clicking the mode that is already active does nothing.
    /// </summary>
    private void EditorModeButton_Click(object sender, EventArgs e)
    {
      if (!this.editorModeButton.Pushed)
      {
        this.SetLayoutMode(ProfilerLayoutMode.EditorMode);
      }
    }

    private void PropertyModeButton_Click(object sender, EventArgs e)
    {
      if (!this.propertyModeButton.Pushed)
      {
        this.SetLayoutMode(ProfilerLayoutMode.PropertyMode);
      }
    }

    private void FullModeButton_Click(object sender, EventArgs e)
    {
      if (!this.fullModeButton.Pushed)
      {
        this.SetLayoutMode(ProfilerLayoutMode.FullMode);
      }
    }

    /// <summary>
    /// Places the watermark 12 pixels left of the panel's horizontal centre, with its bottom edge
    /// at mid-height. For example, a 409×224 panel and the 273×13 label give x = (409 − 273) / 2 −
    /// 12 = 56 and y = 112 − 13 = 99.
    /// </summary>
    private void SplitContainerBottomPanel1_SizeChanged(object sender, EventArgs e)
    {
      if (this.lbWatermark != null)
      {
        var x = (this.splitContainerBottom.Panel1.Width - this.lbWatermark.Width) / 2 - 12;
        var y = (this.splitContainerBottom.Panel1.Height / 2) - this.lbWatermark.Height;
        this.lbWatermark.Location = new Point(x, y);
      }
    }

    /// <summary>
    /// Double-clicking the bottom split returns to side-by-side FullMode from any mode.
    /// </summary>
    private void SplitContainerBottom_DoubleClick(object sender, EventArgs e) => this.SetLayoutMode(ProfilerLayoutMode.FullMode);

    /// <summary>
    /// Stopping after one update makes the timer a one-shot delay that the next selection change
    /// starts again.
    /// </summary>
    private void SelectionTimer_Tick(object sender, EventArgs e)
    {
      this.UpdateDetails();
      this.selectionTimer.Stop();
    }

    private void RefreshTimer_Tick(object sender, EventArgs e) => this.RefreshRows();

    /// <summary>
    /// Copy is always offered and copies the grid's selected rows. Cut and paste are not offered,
    /// and their methods do nothing.
    /// </summary>
    public bool CanCopy => true;

    public bool CanCut => false;

    public bool CanPaste => false;

    public void Copy() => this.gridView.CopyToClipboard();

    public void Cut()
    { }

    public void Paste()
    { }

    /// <summary>
    /// Unhooks the editor events added in InitializeEditor and disposes any open overlay. It then
    /// disposes components, which owns the timers, bar manager, editor popup menu and the two menu
    /// items.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.codeEditor is ITextEditor editor)
        {
          editor.KeyUp -= new KeyEventHandler(this.CodeEditor_KeyUp);
          editor.MouseAction -= new EventHandler<TextMouseEventArgs>(this.CodeEditor_MouseAction);
        }

        this.waitOverlay?.Dispose();
        this.waitOverlay = null;

        if (this.components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree: the events grid in the top panel of a vertical split (minimum 300)
    /// and, in the fixed bottom panel (minimum 200), a table with the editor bar and layout bar in
    /// row 0 and the editor/property split spanning both columns in row 2. It also wires the grid,
    /// splitter, menu-item and timer handlers and sets the timer intervals.
    /// </summary>
    private void InitializeComponent() 
    {
      this.components = new Container();
      this.splitContainer = new SplitContainerControl();
      this.gridControl = new CustomGridControl();
      this.gridView = new ActionsGridView();
      this.barManager = new BitmapBarManager(this.components);
      this.barDockControlTop = new BarDockControl();
      this.barDockControlBottom = new BarDockControl();
      this.barDockControlLeft = new BarDockControl();
      this.barDockControlRight = new BarDockControl();
      this.tlpBottomPanel = new TableLayoutPanel();
      this.splitContainerBottom = new SplitContainerControl();
      this.lbWatermark = new LabelControl();
      this.propertyGridControl = new VGridControl();
      this.tlpEditorBar = new TableLayoutPanel();
      this.tlpLayoutBar = new TableLayoutPanel();
      this.editorPopupMenu = new DPopupMenu(this.components);
      this.buttonItemCopy = new DBarButtonItem();
      this.buttonItemSelectAll = new DBarButtonItem();
      this.selectionTimer = new System.Windows.Forms.Timer(this.components);
      this.refreshTimer = new System.Windows.Forms.Timer(this.components);
      ((ISupportInitialize)this.splitContainer).BeginInit();
      this.splitContainer.SuspendLayout();
      ((ISupportInitialize)this.gridControl).BeginInit();
      ((ISupportInitialize)this.gridView).BeginInit();
      ((ISupportInitialize)this.barManager).BeginInit();
      this.tlpBottomPanel.SuspendLayout();
      ((ISupportInitialize)this.splitContainerBottom).BeginInit();
      this.splitContainerBottom.SuspendLayout();
      ((ISupportInitialize)this.propertyGridControl).BeginInit();
      ((ISupportInitialize)this.editorPopupMenu).BeginInit();
      this.SuspendLayout();

      this.splitContainer.CollapsePanel = SplitCollapsePanel.Panel2;
      this.splitContainer.Dock = DockStyle.Fill;
      this.splitContainer.FixedPanel = SplitFixedPanel.Panel2;
      this.splitContainer.Horizontal = false;
      this.splitContainer.Location = new System.Drawing.Point(0, 0);
      this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Panel1.Controls.Add(this.gridControl);
      this.splitContainer.Panel1.MinSize = 300;
      this.splitContainer.Panel2.Controls.Add(this.tlpBottomPanel);
      this.splitContainer.Panel2.MinSize = 200;
      this.splitContainer.Size = new System.Drawing.Size(825, 533);
      this.splitContainer.SplitterPosition = 328;
      this.splitContainer.TabIndex = 1;
      this.gridControl.CurrentPageOffset = 0;
      this.gridControl.Dock = DockStyle.Fill;
      this.gridControl.EditImmediatelly = false;
      this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
      this.gridControl.Location = new System.Drawing.Point(0, 0);
      this.gridControl.MainView = this.gridView;
      this.gridControl.Margin = new System.Windows.Forms.Padding(0);
      this.gridControl.MenuManager = this.barManager;
      this.gridControl.Name = "gridControl";
      this.gridControl.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
      this.gridControl.PopupMenu = null;
      this.gridControl.Size = new System.Drawing.Size(825, 300);
      this.gridControl.TabIndex = 1;
      this.gridControl.UseDisabledStatePainter = false;
      this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });
      this.gridView.GridControl = this.gridControl;
      this.gridView.GroupSummary.AddRange(new GridSummaryItem[] {new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Count", null, "({0})")});
      this.gridView.Name = "gridView";
      this.gridView.OptionsBehavior.Editable = false;
      this.gridView.OptionsFind.AllowFindPanel = true;
      this.gridView.OptionsMenu.EnableFooterMenu = false;
      this.gridView.OptionsMenu.ShowAutoFilterRowItem = true;
      this.gridView.OptionsNavigation.AutoFocusNewRow = true;
      this.gridView.OptionsSelection.MultiSelect = true;
      this.gridView.OptionsView.BestFitMaxRowCount = 100;
      this.gridView.OptionsView.ColumnAutoWidth = false;
      this.gridView.OptionsView.ShowGroupPanel = false;
      this.gridView.OptionsView.ShowIndicator = false;
      this.gridView.RowCellStyle += new RowCellStyleEventHandler(this.GridView_RowCellStyle);
      this.gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.GridView_CustomDrawCell);
      this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.GridView_PopupMenuShowing);
      this.gridView.SelectionChanged += new SelectionChangedEventHandler(this.GridView_SelectionChanged);
      this.gridView.MouseDown += new MouseEventHandler(this.GridView_MouseDown);
      this.gridView.MouseUp += new MouseEventHandler(this.GridView_MouseUp);
      this.gridView.MouseMove += new MouseEventHandler(this.GridView_MouseMove);
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.MaxItemId = 0;
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(825, 0);
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 533);
      this.barDockControlBottom.Size = new System.Drawing.Size(825, 0);
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 533);
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(825, 0);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 533);
      this.tlpBottomPanel.ColumnCount = 2;
      this.tlpBottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50F));
      this.tlpBottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50F));
      this.tlpBottomPanel.Controls.Add(this.splitContainerBottom, 0, 2);
      this.tlpBottomPanel.Controls.Add(this.tlpEditorBar, 0, 0);
      this.tlpBottomPanel.Controls.Add(this.tlpLayoutBar, 1, 0);
      this.tlpBottomPanel.Dock = DockStyle.Fill;
      this.tlpBottomPanel.Location = new System.Drawing.Point(0, 0);
      this.tlpBottomPanel.Margin = new System.Windows.Forms.Padding(0);
      this.tlpBottomPanel.Name = "tlpBottomPanel";
      this.tlpBottomPanel.RowCount = 3;
      this.tlpBottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpBottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpBottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100F));
      this.tlpBottomPanel.Size = new System.Drawing.Size(825, 228);
      this.tlpBottomPanel.TabIndex = 1;
      this.tlpBottomPanel.SetColumnSpan((Control)this.splitContainerBottom, 2);
      this.splitContainerBottom.Dock = DockStyle.Fill;
      this.splitContainerBottom.FixedPanel = SplitFixedPanel.None;
      this.splitContainerBottom.Location = new System.Drawing.Point(2, 2);
      this.splitContainerBottom.Margin = new System.Windows.Forms.Padding(2);
      this.splitContainerBottom.Name = "splitContainerBottom";
      this.splitContainerBottom.Panel1.Controls.Add(this.lbWatermark);
      this.splitContainerBottom.Panel1.MinSize = 400;
      this.splitContainerBottom.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
      this.splitContainerBottom.Panel1.SizeChanged += new System.EventHandler(this.SplitContainerBottomPanel1_SizeChanged);
      this.splitContainerBottom.Panel2.Controls.Add(this.propertyGridControl);
      this.splitContainerBottom.Panel2.MinSize = 400;
      this.splitContainerBottom.Panel2.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.splitContainerBottom.Size = new System.Drawing.Size(821, 224);
      this.splitContainerBottom.SplitterPosition = 409;
      this.splitContainerBottom.TabIndex = 1;
      this.splitContainerBottom.DoubleClick += new System.EventHandler(this.SplitContainerBottom_DoubleClick);
      this.lbWatermark.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      this.lbWatermark.Enabled = false;
      this.lbWatermark.Location = new System.Drawing.Point(0, 0);
      this.lbWatermark.Margin = new System.Windows.Forms.Padding(2);
      this.lbWatermark.Name = "lbWatermark";
      this.lbWatermark.Size = new Size(273, 13);
      this.lbWatermark.TabIndex = 0;
      this.lbWatermark.Text = "The selected event does not contain the statement field.";
      this.lbWatermark.Visible = false;
      this.propertyGridControl.Appearance.ReadOnlyRecordValue.Options.UseForeColor = true;
      this.propertyGridControl.Appearance.ReadOnlyRow.Options.UseForeColor = true;
      this.propertyGridControl.Dock = DockStyle.Fill;
      this.propertyGridControl.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.MultiRecordView;
      this.propertyGridControl.Location = new System.Drawing.Point(2, 0);
      this.propertyGridControl.Margin = new System.Windows.Forms.Padding(0);
      this.propertyGridControl.Name = "propertyGridControl";
      this.propertyGridControl.OptionsBehavior.CopyToClipboardWithRowHeaders = false;
      this.propertyGridControl.OptionsBehavior.Editable = false;
      this.propertyGridControl.OptionsBehavior.ResizeRowHeaders = false;
      this.propertyGridControl.RecordWidth = 185;
      this.propertyGridControl.RowHeaderWidth = 15;
      this.propertyGridControl.Size = new System.Drawing.Size(405, 224);
      this.propertyGridControl.TabIndex = 0;
      this.propertyGridControl.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.ExplorerBar;
      this.propertyGridControl.SizeChanged += new System.EventHandler(this.PropertyGridControl_SizeChanged);
      this.tlpEditorBar.AutoSize = true;
      this.tlpEditorBar.ColumnCount = 3;
      this.tlpEditorBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 2F));
      this.tlpEditorBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpEditorBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpEditorBar.Location = new System.Drawing.Point(0, 0);
      this.tlpEditorBar.Margin = new System.Windows.Forms.Padding(0);
      this.tlpEditorBar.Name = "tlpEditorBar";
      this.tlpEditorBar.RowCount = 1;
      this.tlpEditorBar.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpEditorBar.Size = new System.Drawing.Size(2, 0);
      this.tlpEditorBar.TabIndex = 2;
      this.tlpLayoutBar.Anchor = AnchorStyles.Right;
      this.tlpLayoutBar.AutoSize = true;
      this.tlpLayoutBar.ColumnCount = 4;
      this.tlpLayoutBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpLayoutBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpLayoutBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpLayoutBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 2F));
      this.tlpLayoutBar.Location = new System.Drawing.Point(823, 0);
      this.tlpLayoutBar.Margin = new System.Windows.Forms.Padding(0);
      this.tlpLayoutBar.Name = "tlpLayoutBar";
      this.tlpLayoutBar.RowCount = 1;
      this.tlpLayoutBar.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpLayoutBar.Size = new System.Drawing.Size(2, 0);
      this.tlpLayoutBar.TabIndex = 3;
      this.editorPopupMenu.Manager = this.barManager;
      this.editorPopupMenu.Name = "editorPopupMenu";
      this.buttonItemCopy.Id = -1;
      this.buttonItemCopy.Name = "buttonItemCopy";
      this.buttonItemCopy.ItemClick += new ItemClickEventHandler(this.ButtonItemCopy_ItemClick);
      this.buttonItemSelectAll.Id = -1;
      this.buttonItemSelectAll.Name = "buttonItemSelectAll";
      this.buttonItemSelectAll.ItemClick += new ItemClickEventHandler(this.ButtonItemSelectAll_ItemClick);
      this.selectionTimer.Interval = 200;
      this.selectionTimer.Tick += new EventHandler(this.SelectionTimer_Tick);
      this.refreshTimer.Interval = 500;
      this.refreshTimer.Tick += new EventHandler(this.RefreshTimer_Tick);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Margin = new System.Windows.Forms.Padding(2);
      this.Name = "ProfilerControl";
      this.Size = new System.Drawing.Size(825, 533);

      ((ISupportInitialize)this.splitContainer).EndInit();
      this.splitContainer.ResumeLayout(false);
      ((ISupportInitialize)this.gridControl).EndInit();
      ((ISupportInitialize)this.gridView).EndInit();
      ((ISupportInitialize)this.barManager).EndInit();
      this.tlpBottomPanel.ResumeLayout(false);
      this.tlpBottomPanel.PerformLayout();
      ((ISupportInitialize)this.splitContainerBottom).EndInit();
      this.splitContainerBottom.ResumeLayout(false);
      ((ISupportInitialize)this.propertyGridControl).EndInit();
      ((ISupportInitialize)this.editorPopupMenu).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Replaces the designer's watermark text with the localized resource string.
    /// </summary>
    private void LocalizeComponent() => this.lbWatermark.Text = SqlTraceRes.ProfilerControl_lbWatermark_Text;

    /// <summary>
    /// Runs on the UI thread through BeginInvoke. It scrolls to the newest rows only when
    /// auto-scroll is on, but records the row count either way, so RefreshRows stays idle until
    /// more rows arrive.
    /// </summary>
    private void ScrollToNewRows()
    {
      this.gridView.BeginUpdate();
      if (this.gridView.OptionsNavigation.AutoFocusNewRow)
      {
        this.gridView.SyncScroller();
      }

      this.lastRowCount = this.gridView.RowCount;
      this.gridView.EndUpdate();
    }

  }
}
