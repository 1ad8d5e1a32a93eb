using GDzv;
namespace Devart.SytaTor.SqlServer.Trace.Views
{
	using System;

	using DevExpress.XtraEditors;

	using Devart.Shell;

	public partial class DataStorageView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private DevExpress.XtraEditors.GroupControl gbUseExistingTable;
		private System.Windows.Forms.Panel pnExtTables;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelExistTable;
		private DevExpress.XtraEditors.ListBoxControl lbxTableNames;
		private DevExpress.XtraEditors.CheckEdit checkListBoxRollover;
		private DevExpress.XtraEditors.GroupControl gbNewTableName;
		private DevExpress.XtraEditors.GroupControl gbTableName;
		private System.Windows.Forms.Panel pnConnection;
		private Devart.SytaTor.Controls.DestinationConnectionControl connectionSelector;
		private DevExpress.XtraEditors.Repository.RepositoryItemListBox repositoryListBox;
		private DevExpress.XtraGrid.GridControl grControlAuditTables;
		private DevExpress.XtraGrid.Views.Grid.GridView grViewAuditTables;
		private DevExpress.XtraGrid.Columns.GridColumn colTarget;
		private DevExpress.XtraGrid.Columns.GridColumn colId;
		private DevExpress.XtraGrid.Columns.GridColumn colRolloverFilesCountHidden;
		private System.Windows.Forms.TableLayoutPanel tlpExistTableFooter;
		private DevExpress.XtraEditors.LabelControl lblAuditTable;
		private DevExpress.XtraEditors.TextEdit txTargetTableNameByList;
		private DevExpress.XtraEditors.TextEdit txTargetTableNameNew;
		private System.Windows.Forms.TableLayoutPanel tlpRollover;
		private DevExpress.XtraEditors.LabelControl lblMaxFiles;
		private DevExpress.XtraEditors.SpinEdit spRolloversCount;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNewTName;
		private DevExpress.XtraEditors.DateEdit dateEdit;
		private System.Windows.Forms.TableLayoutPanel tlpFooterForNew;
		private DevExpress.XtraEditors.LabelControl labelOverrideConn;
		private DevExpress.XtraEditors.ToggleSwitch toggleSwitchOverride;

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.gbUseExistingTable = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanelExistTable = new System.Windows.Forms.TableLayoutPanel();
			this.pnExtTables = new System.Windows.Forms.Panel();
			this.grControlAuditTables = new DevExpress.XtraGrid.GridControl();
			this.grViewAuditTables = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colTarget = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRolloverFilesCountHidden = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lbxTableNames = new DevExpress.XtraEditors.ListBoxControl();
			this.repositoryListBox = new DevExpress.XtraEditors.Repository.RepositoryItemListBox();
			this.tlpExistTableFooter = new System.Windows.Forms.TableLayoutPanel();
			this.lblAuditTable = new DevExpress.XtraEditors.LabelControl();
			this.txTargetTableNameByList = new DevExpress.XtraEditors.TextEdit();
			this.checkListBoxRollover = new DevExpress.XtraEditors.CheckEdit();
			this.gbNewTableName = new DevExpress.XtraEditors.GroupControl();
			this.gbTableName = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanelNewTName = new System.Windows.Forms.TableLayoutPanel();
			this.txTargetTableNameNew = new DevExpress.XtraEditors.TextEdit();
			this.tlpRollover = new System.Windows.Forms.TableLayoutPanel();
			this.lblMaxFiles = new DevExpress.XtraEditors.LabelControl();
			this.spRolloversCount = new DevExpress.XtraEditors.SpinEdit();
			this.dateEdit = new DevExpress.XtraEditors.DateEdit();
			this.tlpFooterForNew = new System.Windows.Forms.TableLayoutPanel();
			this.labelOverrideConn = new DevExpress.XtraEditors.LabelControl();
			this.toggleSwitchOverride = new DevExpress.XtraEditors.ToggleSwitch();
			this.pnConnection = new System.Windows.Forms.Panel();
			this.connectionSelector = new Devart.SytaTor.Controls.DestinationConnectionControl();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbUseExistingTable)).BeginInit();
			this.gbUseExistingTable.SuspendLayout();
			this.tableLayoutPanelExistTable.SuspendLayout();
			this.pnExtTables.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grControlAuditTables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grViewAuditTables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbxTableNames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryListBox)).BeginInit();
			this.tlpExistTableFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txTargetTableNameByList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkListBoxRollover.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbNewTableName)).BeginInit();
			this.gbNewTableName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbTableName)).BeginInit();
			this.gbTableName.SuspendLayout();
			this.tableLayoutPanelNewTName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txTargetTableNameNew.Properties)).BeginInit();
			this.tlpRollover.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spRolloversCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).BeginInit();
			this.tlpFooterForNew.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toggleSwitchOverride.Properties)).BeginInit();
			this.pnConnection.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.gbUseExistingTable, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.gbNewTableName, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.pnConnection, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(8, 8);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(475, 576);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// gbUseExistingTable
			// 
			this.gbUseExistingTable.Controls.Add(this.tableLayoutPanelExistTable);
			this.gbUseExistingTable.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonPanel.CheckBoxButton(true)});
			this.gbUseExistingTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbUseExistingTable.Location = new System.Drawing.Point(0, 100);
			this.gbUseExistingTable.Margin = new System.Windows.Forms.Padding(0);
			this.gbUseExistingTable.Name = "gbUseExistingTable";
			this.gbUseExistingTable.Size = new System.Drawing.Size(475, 288);
			this.gbUseExistingTable.TabIndex = 3;
			this.gbUseExistingTable.TabStop = true;
			this.gbUseExistingTable.Text = "Use existing table as target";
			// 
			// tableLayoutPanelExistTable
			// 
			this.tableLayoutPanelExistTable.ColumnCount = 1;
			this.tableLayoutPanelExistTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelExistTable.Controls.Add(this.pnExtTables, 0, 0);
			this.tableLayoutPanelExistTable.Controls.Add(this.tlpExistTableFooter, 0, 1);
			this.tableLayoutPanelExistTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelExistTable.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanelExistTable.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelExistTable.Name = "tableLayoutPanelExistTable";
			this.tableLayoutPanelExistTable.RowCount = 3;
			this.tableLayoutPanelExistTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelExistTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelExistTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelExistTable.Size = new System.Drawing.Size(471, 265);
			this.tableLayoutPanelExistTable.TabIndex = 4;
			// 
			// pnExtTables
			// 
			this.pnExtTables.Controls.Add(this.grControlAuditTables);
			this.pnExtTables.Controls.Add(this.lbxTableNames);
			this.pnExtTables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnExtTables.Location = new System.Drawing.Point(0, 0);
			this.pnExtTables.Margin = new System.Windows.Forms.Padding(0);
			this.pnExtTables.Name = "pnExtTables";
			this.pnExtTables.Size = new System.Drawing.Size(471, 225);
			this.pnExtTables.TabIndex = 1;
			// 
			// grControlAuditTables
			// 
			this.grControlAuditTables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grControlAuditTables.Location = new System.Drawing.Point(0, 0);
			this.grControlAuditTables.Margin = new System.Windows.Forms.Padding(4);
			this.grControlAuditTables.MainView = this.grViewAuditTables;
			this.grControlAuditTables.Name = "grControlAuditTables";
			this.grControlAuditTables.Size = new System.Drawing.Size(471, 225);
			this.grControlAuditTables.TabIndex = 0;
			this.grControlAuditTables.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grViewAuditTables});
			this.grControlAuditTables.UseEmbeddedNavigator = true;
			// 
			// grViewAuditTables
			// 
			this.grViewAuditTables.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTarget,
            this.colId,
            this.colRolloverFilesCountHidden});
			this.grViewAuditTables.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.grViewAuditTables.Name = "grViewAuditTables";
			this.grViewAuditTables.OptionsBehavior.ReadOnly = true;
			this.grViewAuditTables.OptionsView.ShowGroupPanel = false;
			this.grViewAuditTables.OptionsView.ShowHorzLines = false;
			this.grViewAuditTables.OptionsView.ShowVertLines = false;
			this.grViewAuditTables.RowHeight = 32;
			// 
			// colTarget
			// 
			this.colTarget.Caption = "TARGET";
			this.colTarget.FieldName = "FullName";
			this.colTarget.Name = "colTarget";
			this.colTarget.Visible = true;
			this.colTarget.VisibleIndex = 0;
			// 
			// colId
			// 
			this.colId.FieldName = "Id";
			this.colId.Name = "colId";
			this.colId.OptionsColumn.ShowInCustomizationForm = false;
			this.colId.Visible = true;
			this.colId.VisibleIndex = 1;
			this.colId.Width = 200;
			// 
			// colRolloverFilesCountHidden
			// 
			this.colRolloverFilesCountHidden.Caption = "gridColumn1";
			this.colRolloverFilesCountHidden.FieldName = "RolloverFilesCount";
			this.colRolloverFilesCountHidden.Name = "colRolloverFilesCountHidden";
			// 
			// lbxTableNames
			// 
			this.lbxTableNames.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbxTableNames.HorzScrollVisibility = DevExpress.XtraEditors.ScrollVisibility.Auto;
			this.lbxTableNames.ItemHeight = 32;
			this.lbxTableNames.Location = new System.Drawing.Point(0, 0);
			this.lbxTableNames.Margin = new System.Windows.Forms.Padding(4);
			this.lbxTableNames.Name = "lbxTableNames";
			this.lbxTableNames.ShowBorder = false;
			this.lbxTableNames.ShowFocusRect = false;
			this.lbxTableNames.Size = new System.Drawing.Size(471, 225);
			this.lbxTableNames.TabIndex = 0;
			// 
			// repositoryListBox
			// 
			this.repositoryListBox.ItemHeight = 32;
			this.repositoryListBox.Name = "repositoryListBox";
			// 
			// tlpExistTableFooter
			// 
			this.tlpExistTableFooter.AutoSize = true;
			this.tlpExistTableFooter.ColumnCount = 2;
			this.tlpExistTableFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpExistTableFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpExistTableFooter.Controls.Add(this.lblAuditTable, 0, 0);
			this.tlpExistTableFooter.Controls.Add(this.txTargetTableNameByList, 1, 0);
			this.tlpExistTableFooter.Controls.Add(this.checkListBoxRollover, 0, 1);
			this.tlpExistTableFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpExistTableFooter.Location = new System.Drawing.Point(0, 225);
			this.tlpExistTableFooter.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.tlpExistTableFooter.Name = "tlpExistTableFooter";
			this.tlpExistTableFooter.RowCount = 2;
			this.tlpExistTableFooter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpExistTableFooter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpExistTableFooter.Size = new System.Drawing.Size(471, 40);
			this.tlpExistTableFooter.TabIndex = 2;
			// 
			// lblAuditTable
			// 
			this.lblAuditTable.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAuditTable.AutoEllipsis = true;
			this.lblAuditTable.Location = new System.Drawing.Point(0, 8);
			this.lblAuditTable.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.lblAuditTable.Name = "lblAuditTable";
			this.lblAuditTable.Size = new System.Drawing.Size(64, 13);
			this.lblAuditTable.TabIndex = 3;
			this.lblAuditTable.Text = "Table name:";
			// 
			// txTargetTableNameByList
			// 
			this.txTargetTableNameByList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txTargetTableNameByList.Location = new System.Drawing.Point(71, 1);
			this.txTargetTableNameByList.Margin = new System.Windows.Forms.Padding(4);
			this.txTargetTableNameByList.Name = "txTargetTableNameByList";
			this.txTargetTableNameByList.Size = new System.Drawing.Size(400, 20);
			this.txTargetTableNameByList.TabIndex = 2;
			this.txTargetTableNameByList.EditValueChanged += new System.EventHandler(this.OnTableTextEditValueChanged);
			// 
			// checkListBoxRollover
			// 
			this.tlpExistTableFooter.SetColumnSpan(this.checkListBoxRollover, 2);
			this.checkListBoxRollover.Location = new System.Drawing.Point(0, 26);
			this.checkListBoxRollover.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.checkListBoxRollover.Name = "checkListBoxRollover";
			this.checkListBoxRollover.Properties.AutoWidth = true;
			this.checkListBoxRollover.Properties.Caption = "Use &rollover";
			this.checkListBoxRollover.Size = new System.Drawing.Size(88, 20);
			this.checkListBoxRollover.TabIndex = 1;
			this.checkListBoxRollover.CheckedChanged += new System.EventHandler(this.OnRolloverCheckedChanged);
			// 
			// gbNewTableName
			// 
			this.gbNewTableName.Controls.Add(this.gbTableName);
			this.gbNewTableName.Controls.Add(this.tlpFooterForNew);
			this.gbNewTableName.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonPanel.CheckBoxButton(true)});
			this.gbNewTableName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbNewTableName.Location = new System.Drawing.Point(0, 400);
			this.gbNewTableName.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.gbNewTableName.Name = "gbNewTableName";
			this.gbNewTableName.Size = new System.Drawing.Size(475, 176);
			this.gbNewTableName.TabIndex = 5;
			this.gbNewTableName.TabStop = true;
			this.gbNewTableName.Text = "Create new table:";
			// 
			// gbTableName
			// 
			this.gbTableName.Controls.Add(this.tableLayoutPanelNewTName);
			this.gbTableName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbTableName.Location = new System.Drawing.Point(2, 21);
			this.gbTableName.Margin = new System.Windows.Forms.Padding(0);
			this.gbTableName.Name = "gbTableName";
			this.gbTableName.Size = new System.Drawing.Size(471, 112);
			this.gbTableName.TabIndex = 8;
			this.gbTableName.TabStop = true;
			this.gbTableName.Text = "Name";
			// 
			// tableLayoutPanelNewTName
			// 
			this.tableLayoutPanelNewTName.AutoSize = true;
			this.tableLayoutPanelNewTName.ColumnCount = 1;
			this.tableLayoutPanelNewTName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelNewTName.Controls.Add(this.txTargetTableNameNew, 0, 1);
			this.tableLayoutPanelNewTName.Controls.Add(this.tlpRollover, 0, 3);
			this.tableLayoutPanelNewTName.Controls.Add(this.dateEdit, 0, 4);
			this.tableLayoutPanelNewTName.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanelNewTName.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanelNewTName.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelNewTName.Name = "tableLayoutPanelNewTName";
			this.tableLayoutPanelNewTName.RowCount = 6;
			this.tableLayoutPanelNewTName.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelNewTName.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelNewTName.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelNewTName.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelNewTName.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelNewTName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelNewTName.Size = new System.Drawing.Size(471, 91);
			this.tableLayoutPanelNewTName.TabIndex = 9;
			// 
			// txTargetTableNameNew
			// 
			this.txTargetTableNameNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.txTargetTableNameNew.Location = new System.Drawing.Point(3, 11);
			this.txTargetTableNameNew.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
			this.txTargetTableNameNew.Name = "txTargetTableNameNew";
			this.txTargetTableNameNew.Size = new System.Drawing.Size(465, 20);
			this.txTargetTableNameNew.TabIndex = 10;
			this.txTargetTableNameNew.EditValueChanged += new System.EventHandler(this.OnTableTextEditValueChanged);
			// 
			// tlpRollover
			// 
			this.tlpRollover.AutoSize = true;
			this.tlpRollover.ColumnCount = 2;
			this.tlpRollover.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpRollover.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpRollover.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpRollover.Controls.Add(this.lblMaxFiles, 0, 0);
			this.tlpRollover.Controls.Add(this.spRolloversCount, 1, 0);
			this.tlpRollover.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpRollover.Location = new System.Drawing.Point(0, 50);
			this.tlpRollover.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.tlpRollover.Name = "tlpRollover";
			this.tlpRollover.RowCount = 1;
			this.tlpRollover.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpRollover.Size = new System.Drawing.Size(471, 21);
			this.tlpRollover.TabIndex = 12;
			// 
			// lblMaxFiles
			// 
			this.lblMaxFiles.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblMaxFiles.Location = new System.Drawing.Point(0, 2);
			this.lblMaxFiles.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.lblMaxFiles.Name = "lblMaxFiles";
			this.lblMaxFiles.Size = new System.Drawing.Size(138, 13);
			this.lblMaxFiles.TabIndex = 13;
			this.lblMaxFiles.Text = "Maximum number of files:";
			// 
			// spRolloversCount
			// 
			this.spRolloversCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spRolloversCount.Location = new System.Drawing.Point(144, 0);
			this.spRolloversCount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.spRolloversCount.Name = "spRolloversCount";
			this.spRolloversCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spRolloversCount.Properties.DisplayFormat.FormatString = "F0";
			this.spRolloversCount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spRolloversCount.Properties.EditFormat.FormatString = "F0";
			this.spRolloversCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spRolloversCount.Properties.IsFloatValue = false;
			this.spRolloversCount.Properties.Mask.EditMask = "F0";
			this.spRolloversCount.Properties.Mask.ShowPlaceHolders = false;
			this.spRolloversCount.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spRolloversCount.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spRolloversCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spRolloversCount.Size = new System.Drawing.Size(45, 20);
			this.spRolloversCount.TabIndex = 14;
			// 
			// dateEdit
			// 
			this.dateEdit.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.dateEdit.EditValue = new System.DateTime(2014, 10, 2, 0, 0, 0, 0);
			this.dateEdit.Location = new System.Drawing.Point(3, 74);
			this.dateEdit.Name = "dateEdit";
			this.dateEdit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.dateEdit.Properties.Appearance.Options.UseBackColor = true;
			this.dateEdit.Properties.Appearance.Options.UseTextOptions = true;
			this.dateEdit.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.dateEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.dateEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEdit.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
			this.dateEdit.Size = new System.Drawing.Size(465, 20);
			this.dateEdit.TabIndex = 15;
			// 
			// tlpFooterForNew
			// 
			this.tlpFooterForNew.ColumnCount = 2;
			this.tlpFooterForNew.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpFooterForNew.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpFooterForNew.Controls.Add(this.labelOverrideConn, 0, 0);
			this.tlpFooterForNew.Controls.Add(this.toggleSwitchOverride, 1, 0);
			this.tlpFooterForNew.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlpFooterForNew.Location = new System.Drawing.Point(2, 133);
			this.tlpFooterForNew.Margin = new System.Windows.Forms.Padding(0);
			this.tlpFooterForNew.Name = "tlpFooterForNew";
			this.tlpFooterForNew.RowCount = 1;
			this.tlpFooterForNew.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFooterForNew.Size = new System.Drawing.Size(471, 41);
			this.tlpFooterForNew.TabIndex = 7;
			// 
			// labelOverrideConn
			// 
			this.labelOverrideConn.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelOverrideConn.Location = new System.Drawing.Point(0, 8);
			this.labelOverrideConn.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
			this.labelOverrideConn.Name = "labelOverrideConn";
			this.labelOverrideConn.Size = new System.Drawing.Size(97, 13);
			this.labelOverrideConn.TabIndex = 4;
			this.labelOverrideConn.Text = "Override connection:";
			// 
			// toggleSwitchOverride
			// 
			this.toggleSwitchOverride.Location = new System.Drawing.Point(3, 27);
			this.toggleSwitchOverride.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
			this.toggleSwitchOverride.Name = "toggleSwitchOverride";
			this.toggleSwitchOverride.Properties.AutoWidth = true;
			this.toggleSwitchOverride.Properties.OffText = "Default";
			this.toggleSwitchOverride.Properties.OnText = "Overridden";
			this.toggleSwitchOverride.Size = new System.Drawing.Size(66, 18);
			this.toggleSwitchOverride.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
			this.toggleSwitchOverride.TabIndex = 11;
			this.toggleSwitchOverride.Toggled += new System.EventHandler(this.OnToggleSwitchOverrideToggled);
			// 
			// pnConnection
			// 
			this.pnConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pnConnection.AutoSize = true;
			this.pnConnection.Controls.Add(this.connectionSelector);
			this.pnConnection.Location = new System.Drawing.Point(0, 0);
			this.pnConnection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.pnConnection.Name = "pnConnection";
			this.pnConnection.Size = new System.Drawing.Size(475, 100);
			this.pnConnection.TabIndex = 2;
			// 
			// connectionSelector
			// 
			this.connectionSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.connectionSelector.AutoSize = true;
			this.connectionSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.connectionSelector.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.connectionSelector.Location = new System.Drawing.Point(0, 0);
			this.connectionSelector.Margin = new System.Windows.Forms.Padding(0);
			this.connectionSelector.Name = "connectionSelector";
			this.connectionSelector.Size = new System.Drawing.Size(475, 100);
			this.connectionSelector.TabIndex = 0;
			// 
			// DataStorageView
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.Controls.Add(this.tableLayoutPanel);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "DataStorageView";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(491, 601);
			this.tableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbUseExistingTable)).EndInit();
			this.gbUseExistingTable.ResumeLayout(false);
			this.tableLayoutPanelExistTable.ResumeLayout(false);
			this.tableLayoutPanelExistTable.PerformLayout();
			this.pnExtTables.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grControlAuditTables)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grViewAuditTables)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbxTableNames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryListBox)).EndInit();
			this.tlpExistTableFooter.ResumeLayout(false);
			this.tlpExistTableFooter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txTargetTableNameByList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkListBoxRollover.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbNewTableName)).EndInit();
			this.gbNewTableName.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbTableName)).EndInit();
			this.gbTableName.ResumeLayout(false);
			this.tableLayoutPanelNewTName.ResumeLayout(false);
			this.tableLayoutPanelNewTName.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txTargetTableNameNew.Properties)).EndInit();
			this.tlpRollover.ResumeLayout(false);
			this.tlpRollover.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spRolloversCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).EndInit();
			this.tlpFooterForNew.ResumeLayout(false);
			this.tlpFooterForNew.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toggleSwitchOverride.Properties)).EndInit();
			this.pnConnection.ResumeLayout(false);
			this.pnConnection.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
