/*
 * Lets the user pick the columns of a SQL Server trace: the left grid lists available event fields
 * grouped by event, and the right grid lists the chosen columns in order. The lists live in the
 * editor taken from the TraceModel assigned through IWizardActionPage; buttons, double clicks, the
 * filter box and drag-and-drop inside the right grid call that editor and then refresh the filter
 * and button states. OnEnter asks the editor to load columns, first scheduling a reset if the
 * template changed. OnReady and the reset button call BeginUpdate on both grids, and
 * FillGridEventFields closes those updates, so the two must stay paired.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Devart.ComponentModel;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.SqlServer.Trace.Presenters;
using Devart.Windows.Forms.Data;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Devart.SytaTor.SqlServer.Trace.Views
{
    public class ColumnsView : ScalableControl, IWizardActionPage, IWaitable
    {
        /// <summary>
        /// Non-null while the wait overlay is shown; IsWaiting reads it.
        /// </summary>
        private WaitOverlayControlHandle nwaitOverlayHandle;

        /// <summary>
        /// Source of both grids' data, set when the TraceModel is assigned; the handlers below use
        /// it without null checks, so the model must be assigned before the page is used.
        /// </summary>
        private EditColumnsPresenterHelper dataEditor;
        private TraceModel wizardPresenter;
        /// <summary>
        /// Row pressed with the left button that may become a drag source; cleared once a drag
        /// starts.
        /// </summary>
        private GridHitInfo previousHitInfo;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitContainer;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.LabelControl lbDescription;
        private DevExpress.XtraGrid.GridControl gridControlEventFields;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFields;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraGrid.GridControl gridControlColumns;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewColumns;
        private System.Windows.Forms.TableLayoutPanel tlpLeftRightButtons;
        private DevExpress.XtraEditors.SimpleButton btnMoveRightAll;
        private DevExpress.XtraEditors.SimpleButton btnMoveRightOne;
        private DevExpress.XtraEditors.SimpleButton btnMoveLeftOne;
        private DevExpress.XtraEditors.SimpleButton btnMoveLeftAll;
        private System.Windows.Forms.TableLayoutPanel tlpUpDownButtons;
        private DevExpress.XtraEditors.SimpleButton btnMoveUp;
        private DevExpress.XtraEditors.SimpleButton btnMoveDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnResetToDefault;
        private FilterEdit filterControl;

        public ColumnsView()
        {
            InitializeComponent();
            // Runs before the width calculation below so the reset button is measured with its
            // localized caption.
            LocalizeComponents();

            btnMoveUp.Image = ServiceManager.Images.GetImage(55);
            btnMoveDown.Image = ServiceManager.Images.GetImage(54);
            // The four transfer buttons receive cloned images rather than the instances returned
            // by the image service.
            btnMoveLeftOne.Image = (Image)ServiceManager.Images.GetImage(52).Clone();
            btnMoveRightOne.Image = (Image)ServiceManager.Images.GetImage(53).Clone();
            btnMoveLeftAll.Image = (Image)ServiceManager.Images.GetImage(56).Clone();
            btnMoveRightAll.Image = (Image)ServiceManager.Images.GetImage(57).Clone();

            // Sizes the button to its caption plus 8 pixels, so a longer translated text still
            // fits.
            btnResetToDefault.Width = btnResetToDefault.CalcBestSize().Width + 8;
            // Restricts the grid's find filter to the "Column" field, which is the field the
            // filter box searches.
            gridViewFields.OptionsFind.FindFilterColumns = "Column";
        }

        public FilterEdit FilterControl
        {
            get { return filterControl; }
        }

        TraceModel IWizardActionPage.TraceModel
        {
            set
            {
                Argument.VerifyNotNull(value, "value");
                this.wizardPresenter = value;
                // The first view given the model registers itself as the editor's session editor;
                // a later assignment leaves an existing registration in place.
                dataEditor = wizardPresenter.GetDataEditor();
                if (dataEditor.GetSessionEditor() == null)
                {
                    dataEditor.SetSessionEditor(this);
                }
            }
        }

        /// <summary>
        /// Returns value specifying whether the view is waiting for an asynchronous operation.
        /// </summary>
        public bool IsWaiting
        {
            get { return (nwaitOverlayHandle != null); }
        }

        /// <summary>
        /// Starts waiting process.
        /// </summary>
        public void BeginWait()
        {
            // Keeps the returned handle so EndWait can close the same overlay.
            nwaitOverlayHandle = WaitOverlayControl.Show(this, 0);
        }

        /// <summary>
        /// Ends waiting process.
        /// </summary>
        public void EndWait()
        {
            // The field is passed by reference so Close can update it, and IsWaiting reads that
            // field.
            WaitOverlayControl.Close(ref nwaitOverlayHandle);
        }

        protected override void OnLoad(EventArgs e)
        {
            // A new BindingContext gives this control's grids their own currency managers instead
            // of inheriting the parent's, and it must be set before base.OnLoad binds anything.
            BindingContext = new BindingContext();
            base.OnLoad(e);
        }

        void IWizardActionPage.OnEnter()
        {
            // A changed template invalidates the current selection, so a delayed reset is queued
            // before the columns are loaded.
            if (wizardPresenter.SqlTraceOptions().IsTemplateChanged())
            {
                wizardPresenter.GetDataEditor().ResetColumnsDelayed();
            }
            wizardPresenter.GetDataEditor().LoadColumns();
        }

        internal void ResetToDefaultDelayed()
        {
            // Without a template there is no default to reset to, so nothing is scheduled.
            if (wizardPresenter.SqlTraceOptions().UseTemplate)
            {
                // A 100 ms WinForms timer fires on the UI thread; TimerTick tears it down on the
                // first tick, so the reset runs once.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Tick += new EventHandler(this.TimerTick);
                timer.Interval = 100;
                timer.Start();
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            Timer timer = (Timer)sender;
            // Detaching, stopping and disposing before the reset keeps the timer from ticking
            // again while the reset runs.
            timer.Tick -= new EventHandler(this.TimerTick);
            timer.Stop();
            timer.Dispose();
            btnResetToDefault_Click(sender, e);
        }

        void IWizardActionPage.OnLeave()
        {
        }

        void IWizardActionPage.OnReady()
        {
            // The page can be disposed before the ready notification arrives; touching its grids
            // would then fail.
            if (IsDisposed)
            {
                return;
            }

            // These updates stay open until FillGridEventFields ends them, so binding, sorting and
            // grouping repaint once.
            gridControlColumns.BeginUpdate();
            gridControlEventFields.BeginUpdate();
            btnResetToDefault.Enabled = wizardPresenter.IsTemplateSelected();
            // Data sources are bound only once; later calls just refresh the display and buttons.
            if (gridControlColumns.DataSource == null)
            {
                gridControlColumns.DataSource = dataEditor.GetListColumns();
            }

            if (gridControlEventFields.DataSource == null)
            {
                gridControlEventFields.DataSource = dataEditor.GetSchemaTree();
                gridViewFields.BeginSort();
                // Custom sort on Event routes group ordering through
                // gridViewColumns_CustomColumnSort, which this grid is wired to, so "Global
                // Fields" comes first. Fields inside each group sort ascending by name.
                gridViewFields.Columns["Event"].SortMode = ColumnSortMode.Custom;
                gridViewFields.Columns["Column"].SortOrder = ColumnSortOrder.Ascending;
                gridViewFields.Columns["Event"].GroupIndex = 0;
                gridViewFields.EndSort();
            }
            FillGridEventFields();
        }

        /// <summary>
        /// Updates the move buttons after the columns were loaded.
        /// </summary>
        internal void UpdateVisibleColumns()
        {
            btnMove_EnabledChanged();
            UpdateUpDownButtons(gridViewColumns.FocusedRowHandle);
        }

        private void FillGridEventFields()
        {
            // Groups are expanded before EndUpdate so the grid shows every field at once.
            gridViewFields.ExpandAllGroups();

            // Ends the BeginUpdate calls made by OnReady or btnResetToDefault_Click; calling this
            // without them would unbalance the update counters.
            gridControlEventFields.EndUpdate();
            gridControlColumns.EndUpdate();
            btnMove_EnabledChanged();
            UpdateUpDownButtons(gridViewColumns.FocusedRowHandle);
            gridControlEventFields.Focus();
        }

        private void filterControl_ApplyFilter(object sender, ApplyFilterEventArgs e)
        {
            // Filtering can leave no visible rows, so the transfer buttons are re-evaluated
            // afterwards.
            FilterControlUtils.ApplyGridFilter(gridViewFields, e, false);
            btnMove_EnabledChanged();
        }

        private void btnResetToDefault_Click(object sender, EventArgs e)
        {
            // Opens updates that FillGridEventFields closes after the editor rebuilds the default
            // column list.
            gridControlColumns.BeginUpdate();
            gridControlEventFields.BeginUpdate();
            dataEditor.InitialListColumns();
            FillGridEventFields();
            filterControl.UpdateFilter();
        }

        private void btnMoveRightOne_Click(object sender, EventArgs e)
        {
            // int.MinValue is the grid's invalid row handle, meaning no row is focused.
            if (gridViewFields.FocusedRowHandle == int.MinValue)
            {
                return;
            }

            // The focused row and whether it is a group row both go to the editor, so a group
            // header can be passed as well as a single field.
            dataEditor.MoveRightOneColumn((ActionData)gridViewFields.GetRow(gridViewFields.FocusedRowHandle), gridViewFields.IsGroupRow(gridViewFields.FocusedRowHandle));
            filterControl.UpdateFilter();
            UpdateUpDownButtons(gridViewColumns.FocusedRowHandle);
        }

        private void btnMoveRightAll_Click(object sender, EventArgs e)
        {
            dataEditor.MoveRightAllColumns();
            filterControl.UpdateFilter();
            UpdateUpDownButtons(gridViewColumns.FocusedRowHandle);
        }

        private void btnMoveLeftOne_Click(object sender, EventArgs e)
        {
            if (gridViewColumns.FocusedRowHandle == int.MinValue)
            {
                return;
            }

            dataEditor.MoveLeftOneColumn((ColumnInfo)gridViewColumns.GetRow(gridViewColumns.FocusedRowHandle));
            filterControl.UpdateFilter();
            UpdateUpDownButtons(gridViewColumns.FocusedRowHandle);
        }

        private void btnMoveLeftAll_Click(object sender, EventArgs e)
        {
            dataEditor.MoveLeftAllColumns();
            filterControl.UpdateFilter();
        }

        private void btnMove_EnabledChanged()
        {
            // RowCount counts visible rows, so a filter that hides every field disables moving
            // right even when fields exist.
            btnMoveRightAll.Enabled = btnMoveRightOne.Enabled = gridViewFields.RowCount > 0;
            btnMoveLeftOne.Enabled = btnMoveLeftAll.Enabled = gridViewColumns.RowCount > 0;
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // The editor returns the column's new data-source index, or a negative value when no
            // move happened; focus follows the moved column so repeated clicks keep moving it.
            int index = dataEditor.GetMoveUpIndex(gridViewColumns.GetDataSourceRowIndex(gridViewColumns.FocusedRowHandle), -1);
            if (index >= 0)
            {
                gridViewColumns.FocusedRowHandle = gridViewColumns.GetRowHandle(index);
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int index = dataEditor.GetMoveDownIndex(gridViewColumns.GetDataSourceRowIndex(gridViewColumns.FocusedRowHandle), -1);
            // Focus follows the moved column only for a positive index.
            if (index > 0)
            {
                gridViewColumns.FocusedRowHandle = gridViewColumns.GetRowHandle(index);
            }
        }

        private void gridViewFields_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A null row clears the text; a group row shows its event, and a field row shows its
            // description.
            ActionData eventClassBase = gridViewFields.GetRow(e.FocusedRowHandle) as ActionData;
            if (eventClassBase == null)
            {
                lbDescription.Text = string.Empty;
                return;
            }

            if (gridViewFields.IsGroupRow(e.FocusedRowHandle))
            {
                lbDescription.Text = eventClassBase.GetEvent();
            }
            else
            {
                lbDescription.Text = eventClassBase.GetDescription();
            }
        }

        private void gridViewFields_DoubleClick(object sender, EventArgs e)
        {
            // Double-click reuses the button handlers; they ignore their sender, so null is
            // passed.
            btnMoveRightOne_Click(null, EventArgs.Empty);
        }

        private void gridViewColumns_DoubleClick(object sender, EventArgs e)
        {
            btnMoveLeftOne_Click(null, EventArgs.Empty);
        }

        private void gridViewColumns_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateUpDownButtons(e.FocusedRowHandle);
        }

        private void UpdateUpDownButtons(int rowHandle)
        {
            // Example with three chosen columns: index 0 enables only Down, index 2 enables only
            // Up, index 1 enables both; a handle with no data row maps outside the range and
            // disables both.
            int index = gridViewColumns.GetDataSourceRowIndex(rowHandle);
            if (0 <= index && index < dataEditor.GetListColumns().Count)
            {
                btnMoveUp.Enabled = index != 0;
                btnMoveDown.Enabled = index < dataEditor.GetListColumns().Count - 1;
                return;
            }

            btnMoveUp.Enabled = btnMoveDown.Enabled = false;
        }

        private void gridControlColumns_DragOver(object sender, DragEventArgs e)
        {
            // The drop is refused by default and accepted only for a payload that started in this
            // grid.
            e.Effect = DragDropEffects.None;
            GridHitInfo info = gridViewColumns.CalcHitInfo(gridControlColumns.PointToClient(new Point(e.X, e.Y)));
            if (!info.InRow)
            {
                return;
            }

            object[] dataObject = e.Data.GetData(typeof(object[])) as object[];
            // The payload is the two-element array built in gridControlColumns_MouseMove: this
            // view and the dragged row handle.
            if (dataObject != null && dataObject.Length == 2 && (dataObject[0] == gridViewColumns && (dataObject[1] is int)))
            {
                // Dropping a row onto itself is not offered as a move.
                if ((int)dataObject[1] == info.RowHandle)
                {
                    return;
                }
                e.Effect = DragDropEffects.Move;
            }
        }

        private void gridControlColumns_DragDrop(object sender, DragEventArgs e)
        {
            GridHitInfo info = gridViewColumns.CalcHitInfo(gridControlColumns.PointToClient(new Point(e.X, e.Y)));
            if (!info.InRow)
            {
                return;
            }

            object[] dataObject = e.Data.GetData(typeof(object[])) as object[];
            if (dataObject != null && dataObject.Length == 2 && (dataObject[0] == gridViewColumns && (dataObject[1] is int)))
            {
                int dragIndex = (int)dataObject[1];
                if (dragIndex == info.RowHandle)
                {
                    return;
                }
                // Both row handles are converted to data-source indices, because the editor
                // reorders its list by position.
                dataEditor.MoveColumns(gridViewColumns.GetDataSourceRowIndex(dragIndex), gridViewColumns.GetDataSourceRowIndex(info.RowHandle));
            }
        }

        private void gridControlColumns_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Presses outside a data row leave any earlier hit info untouched and start no drag.
            GridHitInfo info = gridViewColumns.CalcHitInfo(e.Location);
            if (!info.InRow)
            {
                return;
            }

            previousHitInfo = info;
        }

        private void gridControlColumns_MouseMove(object sender, MouseEventArgs e)
        {
            if ((previousHitInfo != null) && (gridViewColumns.IsValidRowHandle(previousHitInfo.RowHandle) && (e.Button == MouseButtons.Left)))
            {
                // A rectangle of the system drag size is centred on the press point; with a 4x4
                // size and a press at (50,20) it spans x 48–51 and y 18–21, so moving to (53,20)
                // starts the drag.
                Rectangle dragRect = new Rectangle(
                    new Point(previousHitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                    previousHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2),
                    SystemInformation.DragSize);

                if (!dragRect.Contains(e.Location))
                {
                    // DoDragDrop returns after the drop or cancel, and clearing the hit info then
                    // requires a new press before another drag.
                    gridControlColumns.DoDragDrop(new object[] { gridViewColumns, previousHitInfo.RowHandle }, DragDropEffects.All);
                    previousHitInfo = null;
                }
            }
        }

        /// <summary>
        /// Puts "Global Fields" ahead of every other group and orders the rest by ordinal
        /// comparison; for example, "Global Fields" against "Audit" yields -1, and "Audit" against
        /// "Batch" yields a negative value. Handled tells the grid to use this result instead of
        /// its own comparison.
        /// </summary>
        private void gridViewColumns_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            string value1 = e.Value1.ToString();
            string value2 = e.Value2.ToString();
            if (string.Equals(value1, "Global Fields", StringComparison.Ordinal))
            {
                if (string.Equals(value2, "Global Fields", StringComparison.Ordinal))
                {
                    e.Result = 0;
                }
                else
                {
                    e.Result = -1;
                }
            }
            else if (string.Equals(value2, "Global Fields", StringComparison.Ordinal))
            {
                e.Result = 1;
            }
            else
            {
                e.Result = string.Compare(value1, value2, StringComparison.Ordinal);
            }
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. An outer table holds a split container above the reset button. The
        /// split's upper panel has a four-column table: the filter box above the field grid, the
        /// transfer buttons, the chosen-columns grid and the up/down buttons. Its lower panel holds
        /// the description group. Captions set here are replaced by LocalizeComponents.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gridControlEventFields = new DevExpress.XtraGrid.GridControl();
            this.gridViewFields = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlColumns = new DevExpress.XtraGrid.GridControl();
            this.gridViewColumns = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tlpLeftRightButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnMoveRightAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveRightOne = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveLeftOne = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveLeftAll = new DevExpress.XtraEditors.SimpleButton();
            this.tlpUpDownButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnMoveUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoveDown = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.lbDescription = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnResetToDefault = new DevExpress.XtraEditors.SimpleButton();
            this.filterControl = new FilterEdit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEventFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewColumns)).BeginInit();
            this.tlpLeftRightButtons.SuspendLayout();
            this.tlpUpDownButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainer.Horizontal = false;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanel);
            this.splitContainer.Panel1.MinSize = 180;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.groupControl);
            this.splitContainer.Panel2.MinSize = 50;
            this.splitContainer.Size = new System.Drawing.Size(334, 353);
            this.splitContainer.SplitterPosition = 80;
            this.splitContainer.TabIndex = 6;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.filterControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.gridControlEventFields, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.gridControlColumns, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.tlpLeftRightButtons, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.tlpUpDownButtons, 3, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(334, 268);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // gridControlEventFields
            // 
            this.gridControlEventFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlEventFields.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControlEventFields.Location = new System.Drawing.Point(0, 0);
            this.gridControlEventFields.MainView = this.gridViewFields;
            this.gridControlEventFields.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.gridControlEventFields.Name = "gridControlEventFields";
            this.gridControlEventFields.Size = new System.Drawing.Size(137, 268);
            this.gridControlEventFields.TabIndex = 11;
            this.gridControlEventFields.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFields});
            // 
            // gridViewFields
            // 
            this.gridViewFields.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewFields.GridControl = this.gridControlEventFields;
            this.gridViewFields.GroupFormat = "[#image]{1} {2}";
            this.gridViewFields.Name = "gridViewFields";
            this.gridViewFields.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFields.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFields.OptionsBehavior.Editable = false;
            this.gridViewFields.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewFields.OptionsFind.AllowFindPanel = false;
            this.gridViewFields.OptionsNavigation.UseTabKey = false;
            this.gridViewFields.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewFields.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewFields.OptionsView.ShowColumnHeaders = false;
            this.gridViewFields.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewFields.OptionsView.ShowGroupPanel = false;
            this.gridViewFields.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFields.OptionsView.ShowIndicator = false;
            this.gridViewFields.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFields.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewFields_FocusedRowChanged);
            this.gridViewFields.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewColumns_CustomColumnSort);
            this.gridViewFields.DoubleClick += new EventHandler(this.gridViewFields_DoubleClick);
            // 
            // gridControlColumns
            // 
            this.gridControlColumns.AllowDrop = true;
            this.gridControlColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlColumns.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControlColumns.Location = new System.Drawing.Point(169, 0);
            this.gridControlColumns.MainView = this.gridViewColumns;
            this.gridControlColumns.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.gridControlColumns.Name = "gridControlColumns";
            this.gridControlColumns.Size = new System.Drawing.Size(137, 268);
            this.gridControlColumns.TabIndex = 20;
            this.gridControlColumns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewColumns});
            this.gridControlColumns.DragDrop += new DragEventHandler(this.gridControlColumns_DragDrop);
            this.gridControlColumns.DragOver += new DragEventHandler(this.gridControlColumns_DragOver);
            this.gridControlColumns.MouseDown += new MouseEventHandler(this.gridControlColumns_MouseDown);
            this.gridControlColumns.MouseMove += new MouseEventHandler(this.gridControlColumns_MouseMove);
            // 
            // gridViewColumns
            // 
            this.gridViewColumns.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewColumns.GridControl = this.gridControlColumns;
            this.gridViewColumns.Name = "gridViewColumns";
            this.gridViewColumns.OptionsBehavior.Editable = false;
            this.gridViewColumns.OptionsFind.AllowFindPanel = false;
            this.gridViewColumns.OptionsNavigation.UseTabKey = false;
            this.gridViewColumns.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewColumns.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewColumns.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewColumns.OptionsView.ShowColumnHeaders = false;
            this.gridViewColumns.OptionsView.ShowGroupPanel = false;
            this.gridViewColumns.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewColumns.OptionsView.ShowIndicator = false;
            this.gridViewColumns.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewColumns.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewColumns_FocusedRowChanged);
            this.gridViewColumns.DoubleClick += new EventHandler(this.gridViewColumns_DoubleClick);
            // 
            // tlpLeftRightButtons
            // 
            this.tlpLeftRightButtons.AutoSize = true;
            this.tlpLeftRightButtons.ColumnCount = 1;
            this.tlpLeftRightButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftRightButtons.Controls.Add(this.btnMoveRightAll, 0, 1);
            this.tlpLeftRightButtons.Controls.Add(this.btnMoveRightOne, 0, 2);
            this.tlpLeftRightButtons.Controls.Add(this.btnMoveLeftOne, 0, 3);
            this.tlpLeftRightButtons.Controls.Add(this.btnMoveLeftAll, 0, 4);
            this.tlpLeftRightButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeftRightButtons.Location = new System.Drawing.Point(141, 0);
            this.tlpLeftRightButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLeftRightButtons.Name = "tlpLeftRightButtons";
            this.tlpLeftRightButtons.RowCount = 6;
            this.tlpLeftRightButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLeftRightButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftRightButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftRightButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftRightButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftRightButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLeftRightButtons.Size = new System.Drawing.Size(24, 268);
            this.tlpLeftRightButtons.TabIndex = 14;
            // 
            // btnMoveRightAll
            // 
            this.btnMoveRightAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMoveRightAll.Location = new System.Drawing.Point(0, 74);
            this.btnMoveRightAll.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.btnMoveRightAll.Name = "btnMoveRightAll";
            this.btnMoveRightAll.Size = new System.Drawing.Size(24, 24);
            this.btnMoveRightAll.TabIndex = 15;
            this.btnMoveRightAll.Click += new EventHandler(this.btnMoveRightAll_Click);
            // 
            // btnMoveRightOne
            // 
            this.btnMoveRightOne.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMoveRightOne.Location = new System.Drawing.Point(0, 106);
            this.btnMoveRightOne.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.btnMoveRightOne.Name = "btnMoveRightOne";
            this.btnMoveRightOne.Size = new System.Drawing.Size(24, 24);
            this.btnMoveRightOne.TabIndex = 16;
            this.btnMoveRightOne.Click += new EventHandler(this.btnMoveRightOne_Click);
            // 
            // btnMoveLeftOne
            // 
            this.btnMoveLeftOne.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMoveLeftOne.Location = new System.Drawing.Point(0, 138);
            this.btnMoveLeftOne.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.btnMoveLeftOne.Name = "btnMoveLeftOne";
            this.btnMoveLeftOne.Size = new System.Drawing.Size(24, 24);
            this.btnMoveLeftOne.TabIndex = 17;
            this.btnMoveLeftOne.Click += new EventHandler(this.btnMoveLeftOne_Click);
            // 
            // btnMoveLeftAll
            // 
            this.btnMoveLeftAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMoveLeftAll.Location = new System.Drawing.Point(0, 170);
            this.btnMoveLeftAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnMoveLeftAll.Name = "btnMoveLeftAll";
            this.btnMoveLeftAll.Size = new System.Drawing.Size(24, 24);
            this.btnMoveLeftAll.TabIndex = 18;
            this.btnMoveLeftAll.Click += new EventHandler(this.btnMoveLeftAll_Click);
            // 
            // tlpUpDownButtons
            // 
            this.tlpUpDownButtons.AutoSize = true;
            this.tlpUpDownButtons.ColumnCount = 1;
            this.tlpUpDownButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpUpDownButtons.Controls.Add(this.btnMoveUp, 0, 0);
            this.tlpUpDownButtons.Controls.Add(this.btnMoveDown, 0, 1);
            this.tlpUpDownButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpUpDownButtons.Location = new System.Drawing.Point(310, 0);
            this.tlpUpDownButtons.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tlpUpDownButtons.Name = "tlpUpDownButtons";
            this.tlpUpDownButtons.RowCount = 2;
            this.tlpUpDownButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpUpDownButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpUpDownButtons.Size = new System.Drawing.Size(24, 268);
            this.tlpUpDownButtons.TabIndex = 22;
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMoveUp.Location = new System.Drawing.Point(0, 0);
            this.btnMoveUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(24, 24);
            this.btnMoveUp.TabIndex = 23;
            this.btnMoveUp.Click += new EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnMoveDown.Location = new System.Drawing.Point(0, 32);
            this.btnMoveDown.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(24, 24);
            this.btnMoveDown.TabIndex = 24;
            this.btnMoveDown.Click += new EventHandler(this.btnMoveDown_Click);
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.lbDescription);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Margin = new System.Windows.Forms.Padding(0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(334, 80);
            this.groupControl.TabIndex = 6;
            this.groupControl.Text = "Description";
            // 
            // lbDescription
            // 
            this.lbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDescription.AutoEllipsis = true;
            this.lbDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbDescription.Location = new System.Drawing.Point(2, 24);
            this.lbDescription.Margin = new System.Windows.Forms.Padding(0);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Padding = new System.Windows.Forms.Padding(5);
            this.lbDescription.ShowToolTips = false;
            this.lbDescription.Size = new System.Drawing.Size(330, 10);
            this.lbDescription.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnResetToDefault, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(334, 384);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnResetToDefault
            // 
            this.btnResetToDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetToDefault.Location = new System.Drawing.Point(222, 361);
            this.btnResetToDefault.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.btnResetToDefault.Name = "btnResetToDefault";
            this.btnResetToDefault.Size = new System.Drawing.Size(112, 24);
            this.btnResetToDefault.TabIndex = 7;
            this.btnResetToDefault.Text = "Reset to default";
            this.btnResetToDefault.Click += new EventHandler(this.btnResetToDefault_Click);
            // 
            // filterControl
            // 
            this.filterControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterControl.AutoSize = true;
            this.filterControl.Margin = new System.Windows.Forms.Padding(0, 2, 4, 8);
            this.filterControl.Name = "filterControl";
            this.filterControl.Size = new System.Drawing.Size(230, 20);
            this.filterControl.TabIndex = 1;
            this.filterControl.ToolTip = "Type filter string here.";
            this.filterControl.ApplyFilter += new EventHandler<ApplyFilterEventArgs>(this.filterControl_ApplyFilter);
            // 
            // ColumnsView
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ColumnsView";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(350, 400);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlEventFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewColumns)).EndInit();
            this.tlpLeftRightButtons.ResumeLayout(false);
            this.tlpUpDownButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Overwrites the designer captions and tooltip with resource strings, so it has to run
        /// after InitializeComponent.
        /// </summary>
        private void LocalizeComponents()
        {
            this.groupControl.Text = SqlTraceRes.ColumnsView_groupControl_Text;
            this.btnResetToDefault.Text = SqlTraceRes.ColumnsView_btnResetToDefault_Text;
            this.filterControl.ToolTip = SqlTraceRes.ColumnsView_filterControl_ToolTip;
        }

    }
}
