/*
 * Wizard page that shows how source and target schemas map to each other, with toolbar buttons to
 * refresh the mapping, restore defaults or clear it. Loading the page calls MapSchemas when state
 * was saved or the mapping is empty. While that runs, the toolbar is disabled and the control
 * waits until SchemaMappingDone, whose handler reloads the controls and turns the wizard's Next
 * and Finish on or off depending on whether the event carries an error. Refresh instead calls
 * DescribeSchemas with one-shot handlers that detach themselves. SaveState writes grid edits and
 * the "compare only mapped" choice back to the comparison.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.Shell.UI.XtraBars;
using Devart.Windows.Forms.XtraBars;
using Devart.Shell.Common.Utils;
using Devart.Shell.Wizards;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.UI;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.SqlServer;

namespace App.SqlCompare
{
	internal class SqlSchemaMappingPage : SchemaComparisonSchemaMappingPage
	{
		public SqlSchemaMappingPage(IWizard wizard)
			: base(wizard)
		{
			this.InitializeComponent();
			this.InitializeCaption();

			// With large system fonts the mapping control gets a fixed size and position in place
			// of the designer layout.
			if (WinUtils.SystemHasLargeFonts)
			{
				this.schemaMappingControl.Size = new System.Drawing.Size(470, 215);
				this.schemaMappingControl.Location = new System.Drawing.Point(10, 27);
			}

			this.barManager.Images = ServiceManager.Images.ImageList;
			biReset.ImageIndex = ServiceManager.Images.GetImageIndex(Images.ResetDefault);
			biUnmapAll.ImageIndex = ServiceManager.Images.GetImageIndex(Images.DbWizardUnmapObjects);
			this.biRefresh.ImageIndex = ServiceManager.Images.GetImageIndex(Images.ToolBarRefresh);
			this.schemaMappingControl.HideCaption();

			this.sqlComparison = ((SqlSchemaComparisonWizard)wizard).SchemaComparison as SqlSchemaComparison;
			this.topControl.Comparison = this.sqlComparison;
			this.schemaMappingControl.SchemaMapping = this.sqlComparison.SchemaMapping;
			// Reset starts enabled only if the mapping already holds custom entries.
			this.biReset.Enabled = this.sqlComparison.SchemaMapping.ExistCustomMappings;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
					this.components.Dispose();
				
				// Detaches OnSchemaMappingDone so a mapping that finishes after disposal does not
				// call into this page.
				SetSchemaMappingEvents(false);
			}

			base.Dispose(disposing);
		}

		protected override void LoadStateInternal(bool saved)
		{
			try
			{
				base.LoadStateInternal(saved);

				this.chkCompareMappedOnly.Checked = this.sqlComparison.ExcludeUnmappedSchemas;
				// An existing mapping is kept unless state was saved or the mapping is still
				// empty.
				if (saved || this.sqlComparison.SchemaMapping.IsEmpty)
					DescribeSchemas();
			}
			catch
			{
				// On any failure the wizard steps back a page and the exception is rethrown to the
				// caller.
				base.Wizard.PrevPage();
				throw;
			}
		}


		public override void SaveState()
		{
			// Grid edits and the checkbox are written back only when the page is not loading and
			// no comparison is running; the base save always runs.
			if (!this.IsLoading && !this.sqlComparison.IsRunning)
			{
				this.schemaMappingControl.AcceptChanges();
                this.sqlComparison.ExcludeUnmappedSchemas = this.chkCompareMappedOnly.Checked;
			}

			base.SaveState();
		}

		void biRefresh_Click(object sender, ItemClickEventArgs e)
		{
            EventHandler<EventArgs> succeededHandler = null;
            EventHandler<System.IO.ErrorEventArgs> failedHandler = null;

            bool resetButtonWasEnabled;

            // Both handlers put Reset back to this value once the refresh ends.
            resetButtonWasEnabled = this.biReset.Enabled;

            // The delegates are declared as null first so that each one can unsubscribe both
            // itself and the other.
            succeededHandler = delegate(Object obj, EventArgs args)
            {
                this.sqlComparison.SchemaMapping.DescribeSucceeded -= succeededHandler;
                this.sqlComparison.SchemaMapping.DescribeFailed -= failedHandler;

                this.schemaMappingControl.RefreshGrid();
                this.schemaMappingControl.EndWait();

                this.biReset.Enabled = resetButtonWasEnabled;
                this.biUnmapAll.Enabled = this.biRefresh.Enabled = true;
            };

            failedHandler = delegate(Object obj, System.IO.ErrorEventArgs args)
            {
                this.sqlComparison.SchemaMapping.DescribeSucceeded -= succeededHandler;
                this.sqlComparison.SchemaMapping.DescribeFailed -= failedHandler;

                this.schemaMappingControl.EndWait();

                this.biReset.Enabled = resetButtonWasEnabled;
                this.biUnmapAll.Enabled = this.biRefresh.Enabled = true;

                Exception ex = args.GetException();
                if (ex != null)
                    throw ex;
            };

            // Handlers are attached before DescribeSchemas starts so its completion cannot be
            // missed.
            this.sqlComparison.SchemaMapping.DescribeSucceeded += succeededHandler;
            this.sqlComparison.SchemaMapping.DescribeFailed += failedHandler;
            this.schemaMappingControl.StartWait(false);
            this.biUnmapAll.Enabled = this.biRefresh.Enabled = false;
			this.sqlComparison.SchemaMapping.DescribeSchemas(false);
		}

		/// <summary>
		/// Any change to a mapping item makes Reset available.
		/// </summary>
		void OnUnmapItemChanged(object sender, EventArgs e)
		{
			this.biReset.Enabled = true;
		}

		void biReset_Click(object sender, ItemClickEventArgs e)
		{
			this.schemaMappingControl.RestoreDefaults();
			this.biReset.Enabled = false;
		}

		void biUnmapAll_Click(object sender, ItemClickEventArgs e)
		{
			this.schemaMappingControl.UnmapAll();
			this.biReset.Enabled = true;
		}

		/// <summary>
		/// Removing works with a fresh delegate because delegates compare equal by target and
		/// method.
		/// </summary>
		void SetSchemaMappingEvents(bool set)
		{
			if (set)
				this.sqlComparison.SchemaMappingDone += new EventHandler<EventArgs>(OnSchemaMappingDone);
			else
				this.sqlComparison.SchemaMappingDone -= new EventHandler<EventArgs>(OnSchemaMappingDone);
		}

		void OnSchemaMappingDone(object sender, EventArgs e)
		{
			SetSchemaMappingEvents(false);
            this.biRefresh.Enabled = true;
			schemaMappingControl.EndWait();
			schemaMappingControl.LoadToControls();

			// The done event signals an error by passing ErrorEventArgs. In that case Next and
			// Finish are disabled and Reset and Clear stay off, while Refresh is re-enabled either
			// way.
			System.IO.ErrorEventArgs describeEx = e as System.IO.ErrorEventArgs;
			if (describeEx != null)
			{
				ServiceManager.HandleException(sender, describeEx.GetException());
				base.Wizard.SetButtonsState(WizardButtons.Finish, false);
				base.Wizard.SetButtonsState(WizardButtons.Next, false);
			}
			else
			{
				base.Wizard.SetButtonsState(WizardButtons.Finish, true);
				base.Wizard.SetButtonsState(WizardButtons.Next, true);
				this.biReset.Enabled = this.sqlComparison.SchemaMapping.ExistCustomMappings;
                this.biUnmapAll.Enabled = true;
			}
		}

		void DescribeSchemas()
		{
            // All three buttons stay off until OnSchemaMappingDone runs.
            biReset.Enabled = this.biUnmapAll.Enabled = biRefresh.Enabled = false;
			schemaMappingControl.StartWait(true);
			// Subscribed before MapSchemas so the done event cannot fire unobserved.
			SetSchemaMappingEvents(true);
			this.sqlComparison.MapSchemas();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private TableLayoutPanel tlpLayout;
		private DBar toolBar;
		private BarManager barManager;
		private DBarButtonItem biReset;
		private DBarButtonItem biRefresh;
		private DBarButtonItem biUnmapAll;
		private CheckEdit chkCompareMappedOnly;
		private ComparisonControlTopPanel<SchemaComparisonObject> topControl;

		private SqlSchemaComparison sqlComparison;
		private SchemaMappingOwnersControl schemaMappingControl;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
			this.topControl = new Devart.SytaTor.Compare.UI.ComparisonControlTopPanel<SchemaComparisonObject>();
			this.schemaMappingControl = new SchemaMappingOwnersControl();
			this.toolBar = new Devart.Windows.Forms.XtraBars.DBar();
			this.barManager = new DevExpress.XtraBars.BarManager();
			this.biReset = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			this.biRefresh = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			this.biUnmapAll = new Devart.Windows.Forms.XtraBars.DBarButtonItem();
			this.chkCompareMappedOnly = new DevExpress.XtraEditors.CheckEdit();
			this.topControl.SuspendLayout();
			this.tlpLayout.SuspendLayout();
			this.SuspendLayout();

			this.tlpLayout.ColumnCount = 1;
			this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpLayout.Controls.Add(this.topControl, 0, 0);
			this.tlpLayout.Controls.Add(this.schemaMappingControl, 0, 1);
			this.tlpLayout.Controls.Add(this.chkCompareMappedOnly, 0, 2);
			this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpLayout.Name = "tlpLayout";
			this.tlpLayout.RowCount = 3;
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());

			//
			// topControl
			//
			this.topControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topControl.ChangeDirectionEnabled = false;
			this.topControl.Location = new System.Drawing.Point(0, 0);
			this.topControl.Name = "pnTop";
			this.topControl.RightLeftIndent = 16F;
			this.topControl.TabIndex = 0;

			//
			// schemaMappingControl
			//
			this.schemaMappingControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.schemaMappingControl.Margin = new Padding(8, 0, 8, 8);
			this.schemaMappingControl.TabIndex = 1;
			this.schemaMappingControl.ItemChanged += new System.EventHandler(this.OnUnmapItemChanged);

			// 
			// biReset
			// 
			this.biReset.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.biReset.Name = "biReset";
			this.biReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReset_Click);
			this.biReset.Caption = "&Restore Default Mapping";

			// 
			// biRefresh
			//
			this.biRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.biRefresh.Name = "biRefresh";
			this.biRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biRefresh_Click);
			this.biRefresh.Caption = "R&efresh";
			
			// 
			// biUnmapAll
			//
			this.biUnmapAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.biUnmapAll.Name = "biUnmapAll";
			this.biUnmapAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biUnmapAll_Click);
			this.biUnmapAll.Caption = "Clear All &Mapping";

			// 
			// barManager
			// 
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar});
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.biRefresh,
            this.biReset,
			this.biUnmapAll});
			this.barManager.MaxItemId = 0;
			this.barManager.Controller = new Devart.Shell.UI.XtraBars.DBarAndDockingController(this.components);
			
			// 
			// toolBar
			//
			this.toolBar.BarName = "toolBar";
			this.toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.toolBar.DockCol = 0;
			this.toolBar.DockRow = 0;
			this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.toolBar.ItemLinks.Add(this.biRefresh);
			this.toolBar.ItemLinks.Add(this.biReset);
			this.toolBar.ItemLinks.Add(this.biUnmapAll);
			this.toolBar.OptionsBar.AllowQuickCustomization = false;
			this.toolBar.OptionsBar.DisableClose = true;
			this.toolBar.OptionsBar.DisableCustomization = true;
			this.toolBar.OptionsBar.DrawDragBorder = false;
			this.toolBar.OptionsBar.UseWholeRow = true;

			// 
			// chkCompareMappedOnly
			// 
			this.chkCompareMappedOnly.Name = "chkCompareMappedOnly";
			this.chkCompareMappedOnly.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.chkCompareMappedOnly.Properties.AutoWidth = true;
			this.chkCompareMappedOnly.Margin = new Padding(8, 0, 0, 8);
			this.chkCompareMappedOnly.TabIndex = 2;
			this.chkCompareMappedOnly.Text = "C&ompare only mapped schemas";

			// 
			// SqlSchemaComparisonMappingPage
			// 
			this.Name = "SqlSchemaComparisonMappingPage";
			this.Controls.Add(this.tlpLayout);
			this.Controls.Add(this.barManager.DockControls[DevExpress.XtraBars.BarDockStyle.Top]);

			this.topControl.ResumeLayout(false);
			this.topControl.PerformLayout();
			this.tlpLayout.ResumeLayout(false);
			this.tlpLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Runs after InitializeComponent and replaces the designer's literal captions with
		/// resource strings.
		/// </summary>
		private void InitializeCaption()
		{
			biReset.Caption = SqlCompareRes.SqlSchemaComparisonSchemaMappingPage_biReset_Caption;
			biUnmapAll.Caption = SqlCompareRes.SqlSchemaComparisonSchemaMappingPage_biUnmapAll_Caption;
			chkCompareMappedOnly.Text = SqlCompareRes.SqlSchemaComparisonSchemaMappingPage_chkCompareMappedOnly_Text;
			biRefresh.Caption = SqlCompareRes.SqlSchemaComparisonSchemaMappingPage_biRefresh_Caption;
        }
	}
}
