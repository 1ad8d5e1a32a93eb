namespace Devart.SytaTor.TestSupport.SqlServer.UI.Views
{
    partial class TestManagerView
    {
        private System.ComponentModel.IContainer components;
        private Devart.Shell.UI.XtraBars.BitmapBarManager manager;
        private Devart.Windows.Forms.XtraBars.DBar toolBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btRunCheckedTests;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btRefresh;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btAddTest;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btDeleteTest;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btDeleteTestClass;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btSelectAll;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btOpenTest;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btRunClass;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btRunSelected;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btRenameClass;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btRunDatabase;
        private Devart.Windows.Forms.XtraBars.DBarButtonItem btUninstallFramework;
        private Devart.Windows.Forms.XtraTreeList.DTreeList tlClasses;
        private DevExpress.XtraEditors.SplitContainerControl splitter;
        private Devart.Shell.Controls.CustomGridControl gridControl;
        private DevExpress.XtraGrid.Columns.GridColumn checkColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private DevExpress.XtraBars.PopupMenu gridMenu;
        private DevExpress.XtraBars.PopupMenu testClassMenu;
        private DevExpress.XtraBars.PopupMenu testDatabaseMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riCheckEdit;
        private Devart.Shell.Controls.CheckColumnGridView gvMainView;
        private Devart.Windows.Forms.XtraBars.DBarEditItem cbConnectionList;
        private Devart.SytaTor.Controls.RepositoryItemConnectionComboBox riConnectionList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mainTreeListColumn;
        private DevExpress.XtraGrid.Columns.GridColumn classNameColumn;
        private Devart.Windows.Forms.Utils.DToolTipController toolTipController;
        private DatabaseServices.ArrowKeyTextEditRepository riTextEdit;
        private Devart.Shell.Controls.BorderControl borderControl1;
        private Devart.Shell.Controls.BorderControl borderControl2;
        private Devart.Shell.Controls.BorderControl borderControl3;
        private Devart.Shell.Controls.BorderControl borderControl4;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            manager = new Devart.Shell.UI.XtraBars.BitmapBarManager(components);
            toolBar = new Devart.Windows.Forms.XtraBars.DBar();
            btRunCheckedTests = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btRefresh = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btAddTest = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btDeleteTest = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btDeleteTestClass = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            cbConnectionList = new Devart.Windows.Forms.XtraBars.DBarEditItem();
            riConnectionList = new Devart.SytaTor.Controls.RepositoryItemConnectionComboBox();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            btSelectAll = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btOpenTest = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btRenameClass = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btRunClass = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btRunDatabase = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btRunSelected = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            btUninstallFramework = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
            tlClasses = new Devart.Windows.Forms.XtraTreeList.DTreeList();
            mainTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            riTextEdit = new DatabaseServices.ArrowKeyTextEditRepository();
            toolTipController = new Devart.Windows.Forms.Utils.DToolTipController(components);
            splitter = new DevExpress.XtraEditors.SplitContainerControl();
            gridControl = new Devart.Shell.Controls.CustomGridControl();
            gvMainView = new Devart.Shell.Controls.CheckColumnGridView();
            checkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            riCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            classNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridMenu = new Devart.Windows.Forms.XtraBars.DPopupMenu(components);
            testClassMenu = new Devart.Windows.Forms.XtraBars.DPopupMenu(components);
            testDatabaseMenu = new Devart.Windows.Forms.XtraBars.DPopupMenu(components);
            borderControl1 = new Devart.Shell.Controls.BorderControl();
            borderControl2 = new Devart.Shell.Controls.BorderControl();
            borderControl3 = new Devart.Shell.Controls.BorderControl();
            borderControl4 = new Devart.Shell.Controls.BorderControl();
            ((System.ComponentModel.ISupportInitialize)manager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)riConnectionList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tlClasses).BeginInit();
            ((System.ComponentModel.ISupportInitialize)riTextEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitter).BeginInit();
            splitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvMainView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)riCheckEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)testClassMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)testDatabaseMenu).BeginInit();
            SuspendLayout();
            // 
            // manager
            // 
            manager.AllowCustomization = false;
            manager.AllowQuickCustomization = false;
            manager.AllowShowToolbarsPopup = false;
            manager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { toolBar });
            manager.DockControls.Add(barDockControlTop);
            manager.DockControls.Add(barDockControlBottom);
            manager.DockControls.Add(barDockControlLeft);
            manager.DockControls.Add(barDockControlRight);
            manager.Form = this;
            manager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btRunCheckedTests, btRefresh, btAddTest, btDeleteTest, btDeleteTestClass, btSelectAll, btOpenTest, btRenameClass, btRunClass, btRunDatabase, btRunSelected, btUninstallFramework, cbConnectionList });
            manager.MaxItemId = 1;
            manager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { riConnectionList });
            // 
            // toolBar
            // 
            toolBar.BarName = "toolBar";
            toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            toolBar.DockCol = 0;
            toolBar.DockRow = 0;
            toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btRunCheckedTests),
                new DevExpress.XtraBars.LinkPersistInfo(btRefresh),
                new DevExpress.XtraBars.LinkPersistInfo(btAddTest),
                new DevExpress.XtraBars.LinkPersistInfo(btDeleteTest),
                new DevExpress.XtraBars.LinkPersistInfo(btDeleteTestClass),
                new DevExpress.XtraBars.LinkPersistInfo(cbConnectionList)});
            toolBar.OptionsBar.AllowQuickCustomization = false;
            toolBar.OptionsBar.DisableClose = true;
            toolBar.OptionsBar.DisableCustomization = true;
            toolBar.OptionsBar.DrawDragBorder = false;
            toolBar.OptionsBar.UseWholeRow = true;
            toolBar.Text = "toolBar";
            // 
            // btRunCheckedTests
            // 
            btRunCheckedTests.Caption = "&Run Checked Test(s)";
            btRunCheckedTests.Enabled = false;
            btRunCheckedTests.Id = 1;
            btRunCheckedTests.Name = "btRunCheckedTests";
            btRunCheckedTests.ShortcutKeyDisplayString = "Ctrl+R";
            btRunCheckedTests.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btRunCheckedTests_ItemClick);
            // 
            // btRefresh
            // 
            btRefresh.Caption = "R&efresh";
            btRefresh.Id = 2;
            btRefresh.Name = "btRefresh";
            btRefresh.ShortcutKeyDisplayString = "F5";
            btRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btRefresh_ItemClick);
            // 
            // btAddTest
            // 
            btAddTest.Caption = "&Add New Test...";
            btAddTest.Id = 3;
            btAddTest.Name = "btAddTest";
            btAddTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btAddTest_ItemClick);
            // 
            // btDeleteTest
            // 
            btDeleteTest.Caption = "&Delete Test";
            btDeleteTest.Enabled = false;
            btDeleteTest.Id = 4;
            btDeleteTest.Name = "btDeleteTest";
            btDeleteTest.ShortcutKeyDisplayString = "Delete";
            btDeleteTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btDeleteTest_ItemClick);
            // 
            // btDeleteTestClass
            // 
            btDeleteTestClass.Caption = "Delete Test &Class";
            btDeleteTestClass.Enabled = false;
            btDeleteTestClass.Id = 5;
            btDeleteTestClass.Name = "btDeleteTestClass";
            btDeleteTestClass.ShortcutKeyDisplayString = "Delete";
            btDeleteTestClass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btDeleteTestClass_ItemClick);
            // 
            // cbConnectionList
            // 
            cbConnectionList.Edit = riConnectionList;
            cbConnectionList.Id = 0;
            cbConnectionList.Name = "cbConnectionList";
            cbConnectionList.Width = 200;
            cbConnectionList.EditValueChanged += new System.EventHandler(cbConnectionList_EditValueChanged);
            cbConnectionList.ShowingEditor += new DevExpress.XtraBars.ItemCancelEventHandler(cbConnectionList_ShowingEditor);
            // 
            // riConnectionList
            // 
            riConnectionList.ActiveItem = null;
            riConnectionList.AutoHeight = false;
            riConnectionList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            riConnectionList.DropDownRows = 25;
            riConnectionList.DynamicPopupWidth = true;
            riConnectionList.Initialized = false;
            riConnectionList.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<Manage...>", "<Manage...>", -1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<Manage...>", "<Manage...>", -1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<Manage...>", "<Manage...>", -1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<Manage...>", "<Manage...>", -1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<Manage...>", "<Manage...>", -1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("<Manage...>", "<Manage...>", -1)});
            riConnectionList.Name = "riConnectionList";
            riConnectionList.NullValuePrompt = "Choose a connection";
            riConnectionList.NullValuePromptShowForEmptyValue = true;
            riConnectionList.Provider = new System.Guid("00000000-0000-0000-0000-000000000000");
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(889, 34);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 466);
            barDockControlBottom.Size = new System.Drawing.Size(889, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 34);
            barDockControlLeft.Size = new System.Drawing.Size(0, 432);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(889, 34);
            barDockControlRight.Size = new System.Drawing.Size(0, 432);
            // 
            // btSelectAll
            // 
            btSelectAll.Caption = "&Select All";
            btSelectAll.Id = 6;
            btSelectAll.Name = "btSelectAll";
            btSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btSelectAll_ItemClick);
            // 
            // btOpenTest
            // 
            btOpenTest.Caption = "O&pen Test";
            btOpenTest.Id = 7;
            btOpenTest.Name = "btOpenTest";
            btOpenTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btOpenTest_ItemClick);
            // 
            // btRenameClass
            // 
            btRenameClass.Caption = "&Rename Test Class";
            btRenameClass.Id = 10;
            btRenameClass.Name = "btRenameClass";
            btRenameClass.ShortcutKeyDisplayString = "F2";
            btRenameClass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btRenameClass_ItemClick);
            // 
            // btRunClass
            // 
            btRunClass.Caption = "Run &All Tests";
            btRunClass.Id = 8;
            btRunClass.Name = "btRunClass";
            btRunClass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btRunClass_ItemClick);
            // 
            // btRunDatabase
            // 
            btRunDatabase.Caption = "Run &All Tests";
            btRunDatabase.Id = 9;
            btRunDatabase.Name = "btRunDatabase";
            btRunDatabase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btRunDatabase_ItemClick);
            // 
            // btRunSelected
            // 
            btRunSelected.Caption = "Run &Selected Test(s)";
            btRunSelected.Id = 10;
            btRunSelected.Name = "btRunSelected";
            btRunSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btRunSelected_ItemClick);
            // 
            // btUninstallFramework
            // 
            btUninstallFramework.Caption = "&Uninstall Test Framework...";
            btUninstallFramework.Id = 11;
            btUninstallFramework.Name = "btUninstallFramework";
            btUninstallFramework.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btUninstallFramework_ItemClick);
            // 
            // tlClasses
            // 
            tlClasses.Appearance.FocusedCell.Options.UseBackColor = true;
            tlClasses.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tlClasses.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { mainTreeListColumn });
            tlClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            tlClasses.Location = new System.Drawing.Point(0, 1);
            tlClasses.Margin = new System.Windows.Forms.Padding(2);
            tlClasses.Name = "tlClasses";
            tlClasses.OptionsBehavior.Editable = true;
            tlClasses.OptionsBehavior.ImmediateEditor = false;
            tlClasses.OptionsNavigation.MoveOnEdit = false;
            tlClasses.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            tlClasses.OptionsLayout.AddNewColumns = false;
            tlClasses.OptionsMenu.EnableColumnMenu = false;
            tlClasses.OptionsMenu.EnableFooterMenu = false;
            tlClasses.OptionsSelection.EnableAppearanceFocusedCell = false;
            tlClasses.OptionsView.ShowCheckBoxes = true;
            tlClasses.OptionsView.ShowColumns = false;
            tlClasses.OptionsView.ShowHorzLines = false;
            tlClasses.OptionsView.ShowIndicator = false;
            tlClasses.OptionsView.ShowVertLines = false;
            tlClasses.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { riTextEdit });
            tlClasses.Size = new System.Drawing.Size(199, 431);
            tlClasses.TabIndex = 0;
            tlClasses.ToolTipController = toolTipController;
            tlClasses.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            tlClasses.CreateCustomNode += new DevExpress.XtraTreeList.CreateCustomNodeEventHandler(tlClasses_CreateCustomNode);
            tlClasses.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(tlClasses_GetNodeDisplayValue);
            tlClasses.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(tlClasses_BeforeExpand);
            tlClasses.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(tlClasses_AfterCollapse);
            tlClasses.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(tlClasses_AfterFocusNode);
            tlClasses.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(tlClasses_AfterCheckNode);
            tlClasses.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(tlClasses_ValidatingEditor);
            tlClasses.ShowingEditor += new System.ComponentModel.CancelEventHandler(tlClasses_ShowingEditor);
            tlClasses.KeyDown += new System.Windows.Forms.KeyEventHandler(tlClasses_KeyDown);
            // 
            // mainTreeListColumn
            // 
            mainTreeListColumn.ColumnEdit = riTextEdit;
            mainTreeListColumn.MinWidth = 32;
            mainTreeListColumn.Name = "mainTreeListColumn";
            mainTreeListColumn.OptionsColumn.AllowMove = false;
            mainTreeListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            mainTreeListColumn.OptionsColumn.AllowSort = false;
            mainTreeListColumn.OptionsFilter.AllowAutoFilter = false;
            mainTreeListColumn.OptionsFilter.AllowFilter = false;
            mainTreeListColumn.Visible = true;
            mainTreeListColumn.VisibleIndex = 0;
            mainTreeListColumn.Width = 294;
            // 
            // riTextEdit
            // 
            riTextEdit.Name = "riTextEdit";
            // 
            // toolTipController
            // 
            toolTipController.AutoPopDelay = 10000;
            toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController_GetActiveObjectInfo);
            // 
            // splitter
            // 
            splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            splitter.Location = new System.Drawing.Point(0, 34);
            splitter.Name = "splitter";
            splitter.Panel1.Controls.Add(tlClasses);
            splitter.Panel1.Controls.Add(borderControl3);
            splitter.Panel1.Controls.Add(borderControl2);
            splitter.Panel2.Controls.Add(gridControl);
            splitter.Panel2.Controls.Add(borderControl4);
            splitter.Panel2.Controls.Add(borderControl1);
            splitter.Size = new System.Drawing.Size(889, 432);
            splitter.SplitterPosition = 200;
            splitter.TabIndex = 9;
            // 
            // gridControl
            // 
            gridControl.CurrentPageOffset = 0;
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.EditImmediatelly = false;
            gridControl.Location = new System.Drawing.Point(1, 1);
            gridControl.MainView = gvMainView;
            gridControl.Margin = new System.Windows.Forms.Padding(0);
            gridControl.MenuManager = manager;
            gridControl.Name = "gridControl";
            gridControl.PopupMenu = gridMenu;
            gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { riCheckEdit });
            gridControl.Size = new System.Drawing.Size(683, 431);
            gridControl.TabIndex = 0;
            gridControl.UseDisabledStatePainter = false;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvMainView });
            gridControl.GotFocus += new System.EventHandler(gridControl_FocusChanged);
            gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(tlClasses_KeyDown);
            gridControl.LostFocus += new System.EventHandler(gridControl_FocusChanged);
            // 
            // gvMainView
            // 
            gvMainView.AllowEditorNullInput = false;
            gvMainView.AllowReorderingDuringCustomization = false;
            gvMainView.AlwaysShowHint = true;
            gvMainView.BestFitMaxColumnsCount = 0;
            gvMainView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gvMainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { checkColumn, nameColumn, classNameColumn });
            gvMainView.CustomizationHelpKeyword = "Devart.Shell.VisibleColumns";
            gvMainView.DoubleClickSupressesClick = false;
            gvMainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            gvMainView.GridControl = gridControl;
            gvMainView.KeepSelection = false;
            gvMainView.Name = "gvMainView";
            gvMainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gvMainView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            gvMainView.OptionsBehavior.FocusLeaveOnTab = true;
            gvMainView.OptionsMenu.EnableColumnMenu = false;
            gvMainView.OptionsNavigation.UseTabKey = false;
            gvMainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gvMainView.OptionsSelection.MultiSelect = true;
            gvMainView.OptionsView.ShowGroupPanel = false;
            gvMainView.OptionsView.ShowIndicator = false;
            gvMainView.SimulateMultiCheck = true;
            gvMainView.UseGdiPlusPainter = false;
            gvMainView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(gvMainView_SelectionChanged);
            gvMainView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gvMainView_CellValueChanged);
            gvMainView.DoubleClick += new System.EventHandler(gridControl_DoubleClick);
            // 
            // checkColumn
            // 
            checkColumn.ColumnEdit = riCheckEdit;
            checkColumn.FieldName = "IsChecked";
            checkColumn.MaxWidth = 20;
            checkColumn.Name = "checkColumn";
            checkColumn.OptionsColumn.AllowSize = false;
            checkColumn.OptionsColumn.FixedWidth = true;
            checkColumn.OptionsColumn.ShowCaption = false;
            checkColumn.OptionsFilter.AllowAutoFilter = false;
            checkColumn.OptionsFilter.AllowFilter = false;
            checkColumn.Visible = true;
            checkColumn.VisibleIndex = 0;
            checkColumn.Width = 20;
            // 
            // riCheckEdit
            // 
            riCheckEdit.AutoWidth = true;
            riCheckEdit.Caption = "Check";
            riCheckEdit.Name = "riCheckEdit";
            riCheckEdit.CheckedChanged += new System.EventHandler(riCheckEdit_CheckedChanged);
            // 
            // nameColumn
            // 
            nameColumn.Caption = "Test Name";
            nameColumn.FieldName = "Name";
            nameColumn.Name = "nameColumn";
            nameColumn.OptionsColumn.AllowEdit = false;
            nameColumn.OptionsColumn.ReadOnly = true;
            nameColumn.OptionsFilter.AllowAutoFilter = false;
            nameColumn.OptionsFilter.AllowFilter = false;
            nameColumn.Visible = true;
            nameColumn.VisibleIndex = 1;
            nameColumn.Width = 342;
            // 
            // classNameColumn
            // 
            classNameColumn.Caption = "Class Name";
            classNameColumn.FieldName = "Class";
            classNameColumn.Name = "classNameColumn";
            classNameColumn.OptionsColumn.AllowEdit = false;
            classNameColumn.OptionsColumn.ReadOnly = true;
            classNameColumn.OptionsFilter.AllowAutoFilter = false;
            classNameColumn.OptionsFilter.AllowFilter = false;
            classNameColumn.Visible = true;
            classNameColumn.VisibleIndex = 2;
            // 
            // gridMenu
            // 
            gridMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btAddTest),
                new DevExpress.XtraBars.LinkPersistInfo(btRunCheckedTests),
                new DevExpress.XtraBars.LinkPersistInfo(btRunSelected),
                new DevExpress.XtraBars.LinkPersistInfo(btDeleteTest),
                new DevExpress.XtraBars.LinkPersistInfo(btOpenTest),
                new DevExpress.XtraBars.LinkPersistInfo(btSelectAll)});
            gridMenu.Manager = manager;
            gridMenu.Name = "gridMenu";
            gridMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(menu_BeforePopup);
            // 
            // testClassMenu
            // 
            testClassMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btAddTest),
                new DevExpress.XtraBars.LinkPersistInfo(btRunClass),
                new DevExpress.XtraBars.LinkPersistInfo(btDeleteTestClass),
                new DevExpress.XtraBars.LinkPersistInfo(btRenameClass)});
            testClassMenu.Manager = manager;
            testClassMenu.Name = "testClassMenu";
            // 
            // testDatabaseMenu
            // 
            testDatabaseMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(btRunDatabase),
                new DevExpress.XtraBars.LinkPersistInfo(btAddTest),
                new DevExpress.XtraBars.LinkPersistInfo(btUninstallFramework)});
            testDatabaseMenu.Manager = manager;
            testDatabaseMenu.Name = "testDatabaseMenu";
            // 
            // borderControl1
            // 
            borderControl1.Dock = System.Windows.Forms.DockStyle.Top;
            borderControl1.Location = new System.Drawing.Point(0, 0);
            borderControl1.Name = "borderControl1";
            borderControl1.Size = new System.Drawing.Size(684, 1);
            borderControl1.TabIndex = 1;
            // 
            // borderControl2
            // 
            borderControl2.Dock = System.Windows.Forms.DockStyle.Top;
            borderControl2.Location = new System.Drawing.Point(0, 0);
            borderControl2.Name = "borderControl2";
            borderControl2.Size = new System.Drawing.Size(200, 1);
            borderControl2.TabIndex = 1;
            // 
            // borderControl3
            // 
            borderControl3.Dock = System.Windows.Forms.DockStyle.Right;
            borderControl3.Location = new System.Drawing.Point(199, 1);
            borderControl3.Name = "borderControl3";
            borderControl3.Size = new System.Drawing.Size(1, 431);
            borderControl3.TabIndex = 2;
            // 
            // borderControl4
            // 
            borderControl4.Dock = System.Windows.Forms.DockStyle.Left;
            borderControl4.Location = new System.Drawing.Point(0, 1);
            borderControl4.Name = "borderControl4";
            borderControl4.Size = new System.Drawing.Size(1, 431);
            borderControl4.TabIndex = 2;
            // 
            // TestManagerView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(splitter);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "TestManagerView";
            Size = new System.Drawing.Size(889, 466);
            ((System.ComponentModel.ISupportInitialize)manager).EndInit();
            ((System.ComponentModel.ISupportInitialize)riConnectionList).EndInit();
            ((System.ComponentModel.ISupportInitialize)tlClasses).EndInit();
            ((System.ComponentModel.ISupportInitialize)riTextEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitter).EndInit();
            splitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvMainView).EndInit();
            ((System.ComponentModel.ISupportInitialize)riCheckEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)testClassMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)testDatabaseMenu).EndInit();
            ResumeLayout(false);
        }
    }
}
