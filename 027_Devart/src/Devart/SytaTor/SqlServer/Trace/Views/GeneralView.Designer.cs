using GDzv;
namespace Devart.SytaTor.SqlServer.Trace.Views
{
	using System;

	using DevExpress.Utils;
	using DevExpress.XtraEditors;

	using Devart.Shell;

	public partial class GeneralView 
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private DevExpress.XtraEditors.CheckEdit checkEditUseTemplate;
		private DevExpress.XtraEditors.MemoEdit memoEditTemplateDesc;
		private DevExpress.XtraEditors.GroupControl gbTraceFileSettings;
		private System.Windows.Forms.TableLayoutPanel tlpSettings;
		private DevExpress.XtraEditors.LabelControl labelControlMaxFileSize;
		private DevExpress.XtraEditors.SpinEdit spinEditFileSize;
		private DevExpress.XtraEditors.LabelControl labelControlMb;
		private DevExpress.XtraEditors.CheckEdit checkEditFileRollover;
		private DevExpress.XtraEditors.CheckEdit checkEditWriteFile;
		private DevExpress.XtraEditors.CheckEdit checkEditStopTraceAt;
		private DevExpress.XtraEditors.DateEdit dateEditStopAt;
		private DevExpress.XtraEditors.ButtonEdit buttonEditTraceFile;
		private DevExpress.XtraEditors.LabelControl lblConnectionErrorText;
		private DevExpress.XtraEditors.PanelControl pnConnection;
		private Devart.SytaTor.Controls.DestinationConnectionControl connectionSelector;
		private DevExpress.XtraEditors.GroupControl gbSettings;
		private Devart.SytaTor.Controls.ComboBoxGroupEdit cbTemplates;
		private System.Windows.Forms.TableLayoutPanel tlpTraceFileSettings;
		private DevExpress.XtraEditors.LabelControl labelControlMaxFiles;
		private DevExpress.XtraEditors.SpinEdit spinEditRolloverFilesCount;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.checkEditUseTemplate = new DevExpress.XtraEditors.CheckEdit();
			this.memoEditTemplateDesc = new DevExpress.XtraEditors.MemoEdit();
			this.checkEditStopTraceAt = new DevExpress.XtraEditors.CheckEdit();
			this.dateEditStopAt = new DevExpress.XtraEditors.DateEdit();
			this.gbTraceFileSettings = new DevExpress.XtraEditors.GroupControl();
			this.tlpTraceFileSettings = new System.Windows.Forms.TableLayoutPanel();
			this.buttonEditTraceFile = new DevExpress.XtraEditors.ButtonEdit();
			this.checkEditWriteFile = new DevExpress.XtraEditors.CheckEdit();
			this.gbSettings = new DevExpress.XtraEditors.GroupControl();
			this.tlpSettings = new System.Windows.Forms.TableLayoutPanel();
			this.labelControlMaxFileSize = new DevExpress.XtraEditors.LabelControl();
			this.spinEditFileSize = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlMb = new DevExpress.XtraEditors.LabelControl();
			this.checkEditFileRollover = new DevExpress.XtraEditors.CheckEdit();
			this.labelControlMaxFiles = new DevExpress.XtraEditors.LabelControl();
			this.spinEditRolloverFilesCount = new DevExpress.XtraEditors.SpinEdit();
			this.pnConnection = new DevExpress.XtraEditors.PanelControl();
			this.connectionSelector = new Devart.SytaTor.Controls.DestinationConnectionControl();
			this.cbTemplates = new Devart.SytaTor.Controls.ComboBoxGroupEdit();
			this.lblConnectionErrorText = new DevExpress.XtraEditors.LabelControl();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseTemplate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditTemplateDesc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditStopTraceAt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStopAt.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStopAt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbTraceFileSettings)).BeginInit();
			this.gbTraceFileSettings.SuspendLayout();
			this.tlpTraceFileSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditTraceFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditWriteFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbSettings)).BeginInit();
			this.gbSettings.SuspendLayout();
			this.tlpSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditFileSize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFileRollover.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditRolloverFilesCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnConnection)).BeginInit();
			this.pnConnection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbTemplates.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.checkEditUseTemplate, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.memoEditTemplateDesc, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.checkEditStopTraceAt, 0, 5);
			this.tableLayoutPanel.Controls.Add(this.dateEditStopAt, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.gbTraceFileSettings, 0, 6);
			this.tableLayoutPanel.Controls.Add(this.gbSettings, 0, 7);
			this.tableLayoutPanel.Controls.Add(this.pnConnection, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.cbTemplates, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.lblConnectionErrorText, 0, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(8, 8);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 8;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(334, 484);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// checkEditUseTemplate
			// 
			this.tableLayoutPanel.SetColumnSpan(this.checkEditUseTemplate, 2);
			this.checkEditUseTemplate.Location = new System.Drawing.Point(0, 118);
			this.checkEditUseTemplate.Margin = new System.Windows.Forms.Padding(0, 12, 0, 4);
			this.checkEditUseTemplate.Name = "checkEditUseTemplate";
			this.checkEditUseTemplate.Properties.AutoWidth = true;
			this.checkEditUseTemplate.Properties.Caption = "&Use template:";
			this.checkEditUseTemplate.Size = new System.Drawing.Size(102, 20);
			this.checkEditUseTemplate.TabIndex = 5;
			// 
			// memoEditTemplateDesc
			// 
			this.memoEditTemplateDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel.SetColumnSpan(this.memoEditTemplateDesc, 2);
			this.memoEditTemplateDesc.Enabled = false;
			this.memoEditTemplateDesc.Location = new System.Drawing.Point(0, 168);
			this.memoEditTemplateDesc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.memoEditTemplateDesc.Name = "memoEditTemplateDesc";
			this.memoEditTemplateDesc.Properties.ReadOnly = true;
			this.memoEditTemplateDesc.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.memoEditTemplateDesc.Size = new System.Drawing.Size(334, 84);
			this.memoEditTemplateDesc.TabIndex = 7;
			this.memoEditTemplateDesc.UseOptimizedRendering = true;
			// 
			// checkEditStopTraceAt
			// 
			this.checkEditStopTraceAt.Location = new System.Drawing.Point(0, 264);
			this.checkEditStopTraceAt.Margin = new System.Windows.Forms.Padding(0);
			this.checkEditStopTraceAt.Name = "checkEditStopTraceAt";
			this.checkEditStopTraceAt.Properties.Caption = "S&top trace at:";
			this.checkEditStopTraceAt.Size = new System.Drawing.Size(124, 20);
			this.checkEditStopTraceAt.TabIndex = 10;
			// 
			// dateEditStopAt
			// 
			this.dateEditStopAt.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.dateEditStopAt.EditValue = new System.DateTime(2014, 10, 2, 0, 0, 0, 0);
			this.dateEditStopAt.Enabled = false;
			this.dateEditStopAt.Location = new System.Drawing.Point(129, 264);
			this.dateEditStopAt.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
			this.dateEditStopAt.Name = "dateEditStopAt";
			this.dateEditStopAt.Properties.AllowNullInput = DefaultBoolean.False;
			this.dateEditStopAt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditStopAt.Properties.CalendarTimeEditing = DefaultBoolean.True;
			this.dateEditStopAt.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditStopAt.Properties.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Classic;
			this.dateEditStopAt.Properties.DisplayFormat.FormatString = "F";
			this.dateEditStopAt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.dateEditStopAt.Properties.EditFormat.FormatString = "F";
			this.dateEditStopAt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.dateEditStopAt.Properties.Mask.EditMask = "F";
			this.dateEditStopAt.Properties.VistaDisplayMode = DefaultBoolean.True;
			this.dateEditStopAt.Size = new System.Drawing.Size(205, 22);
			this.dateEditStopAt.TabIndex = 11;
			// 
			// gbTraceFileSettings
			// 
			this.gbTraceFileSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbTraceFileSettings.AutoSize = true;
			this.gbTraceFileSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.SetColumnSpan(this.gbTraceFileSettings, 2);
			this.gbTraceFileSettings.Controls.Add(this.tlpTraceFileSettings);
			this.gbTraceFileSettings.Location = new System.Drawing.Point(0, 294);
			this.gbTraceFileSettings.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.gbTraceFileSettings.Name = "gbTraceFileSettings";
			this.gbTraceFileSettings.Padding = new System.Windows.Forms.Padding(8);
			this.gbTraceFileSettings.Size = new System.Drawing.Size(334, 64);
			this.gbTraceFileSettings.TabIndex = 11;
			this.gbTraceFileSettings.TabStop = true;
			this.gbTraceFileSettings.Text = "Trace File Settings";
			// 
			// tlpTraceFileSettings
			// 
			this.tlpTraceFileSettings.AutoSize = true;
			this.tlpTraceFileSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpTraceFileSettings.ColumnCount = 2;
			this.tlpTraceFileSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpTraceFileSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTraceFileSettings.Controls.Add(this.buttonEditTraceFile, 1, 0);
			this.tlpTraceFileSettings.Controls.Add(this.checkEditWriteFile, 0, 0);
			this.tlpTraceFileSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTraceFileSettings.Location = new System.Drawing.Point(10, 32);
			this.tlpTraceFileSettings.Margin = new System.Windows.Forms.Padding(0);
			this.tlpTraceFileSettings.Name = "tlpTraceFileSettings";
			this.tlpTraceFileSettings.RowCount = 1;
			this.tlpTraceFileSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTraceFileSettings.Size = new System.Drawing.Size(314, 22);
			this.tlpTraceFileSettings.TabIndex = 1;
			// 
			// buttonEditTraceFile
			// 
			this.buttonEditTraceFile.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.buttonEditTraceFile.EditValue = "";
			this.buttonEditTraceFile.Location = new System.Drawing.Point(114, 0);
			this.buttonEditTraceFile.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.buttonEditTraceFile.Name = "buttonEditTraceFile";
			this.buttonEditTraceFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditTraceFile.Size = new System.Drawing.Size(200, 22);
			this.buttonEditTraceFile.TabIndex = 9;
			this.buttonEditTraceFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnGetTemplateButtonClick);
			this.buttonEditTraceFile.TextChanged += new System.EventHandler(this.OnFilenameEditTextChanged);
			// 
			// checkEditWriteFile
			// 
			this.checkEditWriteFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkEditWriteFile.Location = new System.Drawing.Point(0, 1);
			this.checkEditWriteFile.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.checkEditWriteFile.Name = "checkEditWriteFile";
			this.checkEditWriteFile.Properties.AutoWidth = true;
			this.checkEditWriteFile.Properties.Caption = "W&rite trace to:";
			this.checkEditWriteFile.Size = new System.Drawing.Size(106, 20);
			this.checkEditWriteFile.TabIndex = 8;
			this.checkEditWriteFile.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnWriteToFileCheckEditChanging);
			// 
			// gbSettings
			// 
			this.gbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gbSettings.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.gbSettings, 2);
			this.gbSettings.Controls.Add(this.tlpSettings);
			this.gbSettings.Location = new System.Drawing.Point(0, 366);
			this.gbSettings.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.gbSettings.Name = "gbSettings";
			this.gbSettings.Padding = new System.Windows.Forms.Padding(8);
			this.gbSettings.Size = new System.Drawing.Size(334, 118);
			this.gbSettings.TabIndex = 12;
			this.gbSettings.TabStop = true;
			this.gbSettings.Text = "Session data storage settings";
			// 
			// tlpSettings
			// 
			this.tlpSettings.AutoSize = true;
			this.tlpSettings.ColumnCount = 3;
			this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
			this.tlpSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpSettings.Controls.Add(this.labelControlMaxFileSize, 0, 0);
			this.tlpSettings.Controls.Add(this.spinEditFileSize, 1, 0);
			this.tlpSettings.Controls.Add(this.labelControlMb, 2, 0);
			this.tlpSettings.Controls.Add(this.checkEditFileRollover, 0, 1);
			this.tlpSettings.Controls.Add(this.labelControlMaxFiles, 0, 2);
			this.tlpSettings.Controls.Add(this.spinEditRolloverFilesCount, 1, 2);
			this.tlpSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpSettings.Location = new System.Drawing.Point(10, 32);
			this.tlpSettings.Margin = new System.Windows.Forms.Padding(4);
			this.tlpSettings.Name = "tlpSettings";
			this.tlpSettings.RowCount = 3;
			this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpSettings.Size = new System.Drawing.Size(314, 76);
			this.tlpSettings.TabIndex = 0;
			// 
			// labelControlMaxFileSize
			// 
			this.labelControlMaxFileSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelControlMaxFileSize.Location = new System.Drawing.Point(7, 3);
			this.labelControlMaxFileSize.Margin = new System.Windows.Forms.Padding(7, 0, 4, 8);
			this.labelControlMaxFileSize.Name = "labelControlMaxFileSize";
			this.labelControlMaxFileSize.Size = new System.Drawing.Size(107, 16);
			this.labelControlMaxFileSize.TabIndex = 19;
			this.labelControlMaxFileSize.Text = "&Maximum file size:";
			// 
			// spinEditFileSize
			// 
			this.spinEditFileSize.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.spinEditFileSize.Location = new System.Drawing.Point(176, 0);
			this.spinEditFileSize.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.spinEditFileSize.Name = "spinEditFileSize";
			this.spinEditFileSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditFileSize.Properties.IsFloatValue = false;
			this.spinEditFileSize.Properties.Mask.EditMask = "f0";
			this.spinEditFileSize.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditFileSize.Properties.MaxLength = 4;
			this.spinEditFileSize.Properties.MaxValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.spinEditFileSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinEditFileSize.Properties.ValidateOnEnterKey = true;
			this.spinEditFileSize.Size = new System.Drawing.Size(67, 22);
			this.spinEditFileSize.TabIndex = 20;
			// 
			// labelControlMb
			// 
			this.labelControlMb.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelControlMb.Location = new System.Drawing.Point(247, 3);
			this.labelControlMb.Margin = new System.Windows.Forms.Padding(4, 0, 0, 8);
			this.labelControlMb.Name = "labelControlMb";
			this.labelControlMb.Size = new System.Drawing.Size(17, 16);
			this.labelControlMb.TabIndex = 21;
			this.labelControlMb.Text = "MB";
			// 
			// checkEditFileRollover
			// 
			this.checkEditFileRollover.Location = new System.Drawing.Point(0, 30);
			this.checkEditFileRollover.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.checkEditFileRollover.Name = "checkEditFileRollover";
			this.checkEditFileRollover.Properties.AutoWidth = true;
			this.checkEditFileRollover.Properties.Caption = "Ena&ble file rollover";
			this.checkEditFileRollover.Size = new System.Drawing.Size(128, 20);
			this.checkEditFileRollover.TabIndex = 22;
			// 
			// labelControlMaxFiles
			// 
			this.labelControlMaxFiles.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelControlMaxFiles.Enabled = false;
			this.labelControlMaxFiles.Location = new System.Drawing.Point(21, 57);
			this.labelControlMaxFiles.Margin = new System.Windows.Forms.Padding(21, 0, 5, 0);
			this.labelControlMaxFiles.Name = "labelControlMaxFiles";
			this.labelControlMaxFiles.Size = new System.Drawing.Size(150, 16);
			this.labelControlMaxFiles.TabIndex = 23;
			this.labelControlMaxFiles.Text = "M&aximum number of files:";
			// 
			// spinEditRolloverFilesCount
			// 
			this.spinEditRolloverFilesCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinEditRolloverFilesCount.Enabled = false;
			this.spinEditRolloverFilesCount.Location = new System.Drawing.Point(176, 54);
			this.spinEditRolloverFilesCount.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditRolloverFilesCount.Name = "spinEditRolloverFilesCount";
			this.spinEditRolloverFilesCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditRolloverFilesCount.Properties.IsFloatValue = false;
			this.spinEditRolloverFilesCount.Properties.Mask.EditMask = "f0";
			this.spinEditRolloverFilesCount.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditRolloverFilesCount.Properties.MaxLength = 4;
			this.spinEditRolloverFilesCount.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.spinEditRolloverFilesCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinEditRolloverFilesCount.Properties.ValidateOnEnterKey = true;
			this.spinEditRolloverFilesCount.Size = new System.Drawing.Size(67, 22);
			this.spinEditRolloverFilesCount.TabIndex = 24;
			// 
			// pnConnection
			// 
			this.pnConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pnConnection.AutoSize = true;
			this.pnConnection.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tableLayoutPanel.SetColumnSpan(this.pnConnection, 2);
			this.pnConnection.Controls.Add(this.connectionSelector);
			this.pnConnection.Location = new System.Drawing.Point(0, 0);
			this.pnConnection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.pnConnection.Name = "pnConnection";
			this.pnConnection.Size = new System.Drawing.Size(334, 96);
			this.pnConnection.TabIndex = 1;
			this.pnConnection.TabStop = true;
			// 
			// connectionSelector
			// 
			this.connectionSelector.AutoSize = true;
			this.connectionSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.connectionSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.connectionSelector.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.connectionSelector.Location = new System.Drawing.Point(0, 0);
			this.connectionSelector.Margin = new System.Windows.Forms.Padding(0);
			this.connectionSelector.Name = "connectionSelector";
			this.connectionSelector.Size = new System.Drawing.Size(334, 96);
			this.connectionSelector.TabIndex = 2;
			this.connectionSelector.BindablePropertyChanged += new System.EventHandler<Devart.SytaTor.Controls.PropertyChangedEventArgs<Devart.SytaTor.Controls.DestinationProperty>>(this.OnConnectionBindablePropertyChanged);
			// 
			// cbTemplates
			// 
			this.cbTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel.SetColumnSpan(this.cbTemplates, 2);
			this.cbTemplates.Enabled = false;
			this.cbTemplates.Location = new System.Drawing.Point(0, 142);
			this.cbTemplates.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbTemplates.Name = "cbTemplates";
			this.cbTemplates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbTemplates.Properties.DropDownRows = 14;
			this.cbTemplates.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbTemplates.Size = new System.Drawing.Size(334, 22);
			this.cbTemplates.TabIndex = 6;
			this.cbTemplates.SelectedIndexChanged += new System.EventHandler(this.OnTemplateSelectionChanged);
			// 
			// lblConnectionErrorText
			// 
			this.lblConnectionErrorText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblConnectionErrorText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.lblConnectionErrorText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lblConnectionErrorText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.tableLayoutPanel.SetColumnSpan(this.lblConnectionErrorText, 2);
			this.lblConnectionErrorText.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			this.lblConnectionErrorText.Location = new System.Drawing.Point(4, 106);
			this.lblConnectionErrorText.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.lblConnectionErrorText.Name = "lblConnectionErrorText";
			this.lblConnectionErrorText.Size = new System.Drawing.Size(0, 0);
			this.lblConnectionErrorText.TabIndex = 3;
			this.lblConnectionErrorText.Visible = false;
			// 
			// GeneralView
			// 
			this.Controls.Add(this.tableLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "GeneralView";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(350, 500);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseTemplate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditTemplateDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditStopTraceAt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStopAt.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStopAt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbTraceFileSettings)).EndInit();
			this.gbTraceFileSettings.ResumeLayout(false);
			this.gbTraceFileSettings.PerformLayout();
			this.tlpTraceFileSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonEditTraceFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditWriteFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbSettings)).EndInit();
			this.gbSettings.ResumeLayout(false);
			this.gbSettings.PerformLayout();
			this.tlpSettings.ResumeLayout(false);
			this.tlpSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditFileSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFileRollover.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditRolloverFilesCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnConnection)).EndInit();
			this.pnConnection.ResumeLayout(false);
			this.pnConnection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbTemplates.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private void InitResources()
		{
			checkEditStopTraceAt.Properties.Caption = SqlTraceRes.GeneralView_checkEditStopTraceAt_Properties_Caption;
			checkEditUseTemplate.Properties.Caption = SqlTraceRes.GeneralView_checkEditUseTemplate_Properties_Caption;
			gbSettings.Text = SqlTraceRes.GeneralView_gbSettings_Text;
			labelControlMaxFileSize.Text = SqlTraceRes.GeneralView_labelControlMaxFileSize_Text;
			labelControlMb.Text = SqlTraceRes.GeneralView_labelControlMb_Text;
			checkEditFileRollover.Properties.Caption = SqlTraceRes.GeneralView_checkEditFileRollover_Properties_Caption;
			labelControlMaxFiles.Text = SqlTraceRes.GeneralView_labelControlMaxFiles_Text;
			checkEditWriteFile.Properties.Caption = SqlTraceRes.GeneralView_checkEditWriteFile_Properties_Caption;
			gbTraceFileSettings.Text = SqlTraceRes.GeneralView_gbTraceFileSettings_Text;
		}
	}
}
