using GDzv;
namespace Devart.SytaTor.SqlServer.Trace.Views
{
	using System;

	using DevExpress.Utils;
	using DevExpress.XtraEditors;

	using Devart.Shell;

	public partial class ArgsView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private DevExpress.XtraEditors.PanelControl pnConnection;
		private Devart.SytaTor.Controls.DestinationConnectionControl cnSourceConnection;
		private DevExpress.XtraEditors.LabelControl lblConnectionErrorText;
		private DevExpress.XtraEditors.PanelControl pnNames;
		private DevExpress.XtraEditors.CheckEdit rbStandartEvents;
		private DevExpress.XtraEditors.CheckEdit rbSelectEvents;
		private DevExpress.XtraEditors.SimpleButton butSelectFilters;
		private DevExpress.XtraEditors.PanelControl pnValues;
		private DevExpress.XtraEditors.CheckEdit rbStandartColumns;
		private DevExpress.XtraEditors.CheckEdit rbSelectColumns;
		private DevExpress.XtraEditors.SimpleButton butManageColumns;
		private System.Windows.Forms.TableLayoutPanel tlpEvents;
		private System.Windows.Forms.TableLayoutPanel tlpColumns;

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.pnConnection = new DevExpress.XtraEditors.PanelControl();
			this.cnSourceConnection = new Devart.SytaTor.Controls.DestinationConnectionControl();
			this.lblConnectionErrorText = new DevExpress.XtraEditors.LabelControl();
			this.pnNames = new DevExpress.XtraEditors.PanelControl();
			this.tlpEvents = new System.Windows.Forms.TableLayoutPanel();
			this.rbStandartEvents = new DevExpress.XtraEditors.CheckEdit();
			this.rbSelectEvents = new DevExpress.XtraEditors.CheckEdit();
			this.butSelectFilters = new DevExpress.XtraEditors.SimpleButton();
			this.pnValues = new DevExpress.XtraEditors.PanelControl();
			this.tlpColumns = new System.Windows.Forms.TableLayoutPanel();
			this.rbStandartColumns = new DevExpress.XtraEditors.CheckEdit();
			this.rbSelectColumns = new DevExpress.XtraEditors.CheckEdit();
			this.butManageColumns = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnConnection)).BeginInit();
			this.pnConnection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnNames)).BeginInit();
			this.pnNames.SuspendLayout();
			this.tlpEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rbStandartEvents.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSelectEvents.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnValues)).BeginInit();
			this.pnValues.SuspendLayout();
			this.tlpColumns.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rbStandartColumns.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSelectColumns.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.pnConnection, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lblConnectionErrorText, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.pnNames, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.pnValues, 0, 3);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(8, 8);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(475, 576);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// pnConnection
			// 
			this.pnConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pnConnection.Appearance.Options.UseBackColor = true;
			this.pnConnection.AutoSize = true;
			this.pnConnection.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnConnection.Controls.Add(this.cnSourceConnection);
			this.pnConnection.Location = new System.Drawing.Point(0, 0);
			this.pnConnection.Margin = new System.Windows.Forms.Padding(0);
			this.pnConnection.Name = "pnConnection";
			this.pnConnection.Size = new System.Drawing.Size(475, 95);
			this.pnConnection.TabIndex = 2;
			this.pnConnection.TabStop = true;
			// 
			// cnSourceConnection
			// 
			this.cnSourceConnection.AutoSize = true;
			this.cnSourceConnection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cnSourceConnection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cnSourceConnection.Location = new System.Drawing.Point(0, 0);
			this.cnSourceConnection.Margin = new System.Windows.Forms.Padding(0);
			this.cnSourceConnection.Name = "cnSourceConnection";
			this.cnSourceConnection.Size = new System.Drawing.Size(475, 95);
			this.cnSourceConnection.TabIndex = 3;
			this.cnSourceConnection.BindablePropertyChanged += new System.EventHandler<Devart.SytaTor.PropertyChangedEventArgs<Devart.SytaTor.Controls.DestinationProperty>>(this.OnBindablePropertyChanged);
			// 
			// lblConnectionErrorText
			// 
			this.lblConnectionErrorText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblConnectionErrorText.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			this.lblConnectionErrorText.Location = new System.Drawing.Point(4, 106);
			this.lblConnectionErrorText.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.lblConnectionErrorText.Name = "lblConnectionErrorText";
			this.lblConnectionErrorText.Size = new System.Drawing.Size(0, 0);
			this.lblConnectionErrorText.TabIndex = 3;
			this.lblConnectionErrorText.Visible = false;
			// 
			// pnNames
			// 
			this.pnNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pnNames.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.pnNames.Appearance.Options.UseBackColor = true;
			this.pnNames.Appearance.Options.UseBorderColor = true;
			this.pnNames.AutoSize = true;
			this.pnNames.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnNames.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.pnNames.Controls.Add(this.tlpEvents);
			this.pnNames.Location = new System.Drawing.Point(0, 125);
			this.pnNames.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.pnNames.Name = "pnNames";
			this.pnNames.Size = new System.Drawing.Size(475, 159);
			this.pnNames.TabIndex = 3;
			this.pnNames.TabStop = true;
			// 
			// tlpEvents
			// 
			this.tlpEvents.AutoSize = true;
			this.tlpEvents.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpEvents.ColumnCount = 1;
			this.tlpEvents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpEvents.Controls.Add(this.rbStandartEvents, 0, 0);
			this.tlpEvents.Controls.Add(this.rbSelectEvents, 0, 1);
			this.tlpEvents.Controls.Add(this.butSelectFilters, 0, 2);
			this.tlpEvents.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpEvents.Location = new System.Drawing.Point(0, 0);
			this.tlpEvents.Name = "tlpEvents";
			this.tlpEvents.Padding = new System.Windows.Forms.Padding(8);
			this.tlpEvents.RowCount = 3;
			this.tlpEvents.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpEvents.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpEvents.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpEvents.Size = new System.Drawing.Size(475, 75);
			this.tlpEvents.TabIndex = 0;
			// 
			// rbStandartEvents
			// 
			this.rbStandartEvents.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this.rbStandartEvents.Location = new System.Drawing.Point(8, 8);
			this.rbStandartEvents.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.rbStandartEvents.Name = "rbStandartEvents";
			this.rbStandartEvents.Properties.Caption = "&Standard event set";
			this.rbStandartEvents.Properties.GroupIndex = 1;
			this.rbStandartEvents.Size = new System.Drawing.Size(459, 20);
			this.rbStandartEvents.TabIndex = 8;
			this.rbStandartEvents.TabStop = false;
			this.rbStandartEvents.CheckedChanged += new System.EventHandler(this.OnCheckedEventsChanged);
			// 
			// rbSelectEvents
			// 
			this.rbSelectEvents.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this.rbSelectEvents.Location = new System.Drawing.Point(8, 32);
			this.rbSelectEvents.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.rbSelectEvents.Name = "rbSelectEvents";
			this.rbSelectEvents.Properties.Caption = "S&elect events";
			this.rbSelectEvents.Properties.GroupIndex = 1;
			this.rbSelectEvents.Size = new System.Drawing.Size(459, 20);
			this.rbSelectEvents.TabIndex = 9;
			this.rbSelectEvents.TabStop = false;
			this.rbSelectEvents.CheckedChanged += new System.EventHandler(this.OnCheckedEventsChanged);
			// 
			// butSelectFilters
			// 
			this.butSelectFilters.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.butSelectFilters.Location = new System.Drawing.Point(15, 56);
			this.butSelectFilters.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
			this.butSelectFilters.Name = "butSelectFilters";
			this.butSelectFilters.Size = new System.Drawing.Size(106, 23);
			this.butSelectFilters.TabIndex = 11;
			this.butSelectFilters.Click += new System.EventHandler(this.OnSelectEventFiltersClick);
			// 
			// pnValues
			// 
			this.pnValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pnValues.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.pnValues.Appearance.Options.UseBackColor = true;
			this.pnValues.Appearance.Options.UseBorderColor = true;
			this.pnValues.AutoSize = true;
			this.pnValues.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnValues.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.pnValues.Controls.Add(this.tlpColumns);
			this.pnValues.Location = new System.Drawing.Point(0, 292);
			this.pnValues.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.pnValues.Name = "pnValues";
			this.pnValues.Size = new System.Drawing.Size(475, 161);
			this.pnValues.TabIndex = 4;
			this.pnValues.TabStop = true;
			// 
			// tlpColumns
			// 
			this.tlpColumns.AutoSize = true;
			this.tlpColumns.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpColumns.ColumnCount = 1;
			this.tlpColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpColumns.Controls.Add(this.rbStandartColumns, 0, 0);
			this.tlpColumns.Controls.Add(this.rbSelectColumns, 0, 1);
			this.tlpColumns.Controls.Add(this.butManageColumns, 0, 2);
			this.tlpColumns.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpColumns.Location = new System.Drawing.Point(0, 0);
			this.tlpColumns.Name = "tlpColumns";
			this.tlpColumns.Padding = new System.Windows.Forms.Padding(8);
			this.tlpColumns.RowCount = 3;
			this.tlpColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpColumns.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpColumns.Size = new System.Drawing.Size(475, 77);
			this.tlpColumns.TabIndex = 0;
			// 
			// rbStandartColumns
			// 
			this.rbStandartColumns.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this.rbStandartColumns.Location = new System.Drawing.Point(8, 8);
			this.rbStandartColumns.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.rbStandartColumns.Name = "rbStandartColumns";
			this.rbStandartColumns.Properties.Caption = "S&tandard columns set";
			this.rbStandartColumns.Properties.GroupIndex = 2;
			this.rbStandartColumns.Size = new System.Drawing.Size(459, 20);
			this.rbStandartColumns.TabIndex = 11;
			this.rbStandartColumns.TabStop = false;
			this.rbStandartColumns.CheckedChanged += new System.EventHandler(this.OnCheckedValuesChanged);
			// 
			// rbSelectColumns
			// 
			this.rbSelectColumns.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this.rbSelectColumns.Location = new System.Drawing.Point(8, 32);
			this.rbSelectColumns.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.rbSelectColumns.Name = "rbSelectColumns";
			this.rbSelectColumns.Properties.Caption = "Ma&nage columns";
			this.rbSelectColumns.Properties.GroupIndex = 2;
			this.rbSelectColumns.Size = new System.Drawing.Size(459, 20);
			this.rbSelectColumns.TabIndex = 12;
			this.rbSelectColumns.TabStop = false;
			this.rbSelectColumns.CheckedChanged += new System.EventHandler(this.OnCheckedValuesChanged);
			// 
			// butManageColumns
			// 
			this.butManageColumns.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.butManageColumns.Location = new System.Drawing.Point(15, 56);
			this.butManageColumns.Margin = new System.Windows.Forms.Padding(15, 4, 4, 4);
			this.butManageColumns.Name = "butManageColumns";
			this.butManageColumns.Size = new System.Drawing.Size(215, 23);
			this.butManageColumns.TabIndex = 13;
			this.butManageColumns.Click += new System.EventHandler(this.OnSelectColumnsButtonClick);
			// 
			// ArgsView
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.Controls.Add(this.tableLayoutPanel);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ArgsView";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(491, 601);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnConnection)).EndInit();
			this.pnConnection.ResumeLayout(false);
			this.pnConnection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnNames)).EndInit();
			this.pnNames.ResumeLayout(false);
			this.pnNames.PerformLayout();
			this.tlpEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rbStandartEvents.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSelectEvents.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnValues)).EndInit();
			this.pnValues.ResumeLayout(false);
			this.pnValues.PerformLayout();
			this.tlpColumns.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rbStandartColumns.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbSelectColumns.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private void InitResources()
		{
		}
	}
}
