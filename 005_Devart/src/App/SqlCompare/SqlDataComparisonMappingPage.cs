/*
 * A data comparison mapping page gets a "Map Schemas" toolbar button, and a controller is wired to
 * that page. The page raises a private event when the button is clicked, and the controller
 * subscribes to it through AddMapOwnersHandler. On a click, the controller opens the schema
 * mapping dialog. It also reruns mapping whenever the comparison's schema mapping changes and
 * unsubscribes from that event on dispose. UpdateToolbar recomputes which buttons are enabled from
 * the running state, backup and script folder sides, the grid selection and whether any schemas
 * exist.
 */
using System;
using System.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.Shell.UI;
using Devart.Shell.UI.XtraBars;
using Devart.Shell.Common;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace App.SqlCompare
{
	internal class OwnersMappingPage : DataComparisonMappingPage
	{
		/// <summary>
		/// Key that EnableToolBarButton matches and that the controller passes in; it equals the
		/// Name given to the button in InitializeComponent.
		/// </summary>
		public static string MapOwnersButtonName = "biMapOwners";

		private Devart.Windows.Forms.XtraBars.DBarButtonItem mapOwnersButton;
		private IContainer components = null;

		public OwnersMappingPage(IWizard wizard)
			: base(wizard)
		{
			// InitializeComponent is the only place the button is created, so this line relies on
			// it having already run; the localized caption and hint replace the literal text set
			// there.
			this.ApplyResources();
			this.mapOwnersButton.ImageIndex = ServiceManager.Images.GetImageIndex(1813);
		}

		/// <summary>
		/// Kept private so subscribers can attach only through the Add and Remove methods below.
		/// </summary>
		private event EventHandler MapOwnersClicked;

		public void AddMapOwnersHandler(EventHandler handler)
		{
			this.MapOwnersClicked += handler;
		}

		public void RemoveMapOwnersHandler(EventHandler handler)
		{
			this.MapOwnersClicked -= handler;
		}

		public override void EnableToolBarButton(string key, bool enable)
		{
			// Only the owners button key is handled here; every other key is passed to the base
			// page.
			if (key == MapOwnersButtonName)
				this.mapOwnersButton.Enabled = enable;
			else
				base.EnableToolBarButton(key, enable);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The button is inserted at index 4 in both the bar manager items and the toolbar links,
		/// which keeps the two lists in step, and link 2 is marked to start a new group.
		/// </summary>
		protected override void InitializeComponent()
		{
			base.InitializeComponent();

			this.mapOwnersButton = new Devart.Windows.Forms.XtraBars.DBarButtonItem();

			this.SuspendLayout();

			this.mapOwnersButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.mapOwnersButton.Name = "biMapOwners";
			this.mapOwnersButton.ItemClick += new ItemClickEventHandler(this.OnMapOwnersItemClick);

			this.mapOwnersButton.Caption = "Map &Schemas...";
			this.mapOwnersButton.Hint = "Show Schema Mapping Dialog";

			this.BarManager.Items.Insert(4, this.mapOwnersButton);

			this.ToolBar.LinksPersistInfo.Insert(4, new LinkPersistInfo(this.mapOwnersButton));
			this.ToolBar.LinksPersistInfo[2].BeginGroup = true;

			this.Name = "SqlDataComparisonMappingPage";

			this.ResumeLayout(false);
		}

		private void ApplyResources()
		{
			this.mapOwnersButton.Caption = SqlCompareRes.SqlDataComparisonMappingPage_biMapOwners_Caption;
			this.mapOwnersButton.Hint = SqlCompareRes.SqlDataComparisonMappingPage_biMapOwners_Hint;
		}

		private void OnMapOwnersItemClick(object sender, ItemClickEventArgs e)
		{
			// With no subscribers the click does nothing.
			this.MapOwnersClicked?.Invoke(this, EventArgs.Empty);
		}
	}

	internal class SqlDataMappingPageController : DataComparisonMappingPageController
	{
		public SqlDataMappingPageController(IIocContainer container)
			: base(container)
		{
		}

		public override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only a SqlDataComparison has a SchemaMapping, so for other comparison types
				// there is nothing to unsubscribe.
				Devart.SytaTor.Compare.SqlDataComparison sqlComparison = base.Comparison as Devart.SytaTor.Compare.SqlDataComparison;
				if (sqlComparison != null)
					sqlComparison.SchemaMapping.MappingChanged -= new EventHandler<EventArgs>(this.OnSchemaMappingChanged);
			}
			base.Dispose(disposing);
		}

		public override void Initialize(SytaTorWizard wizard, DatabaseComparisonMappingPage page, Devart.SytaTor.Compare.DataComparison comparison,
			IMessagesService messageService)
		{
			base.Initialize(wizard, page, comparison, messageService);
			((OwnersMappingPage)page).AddMapOwnersHandler(new EventHandler(this.OnMapOwners));
			Devart.SytaTor.Compare.SqlDataComparison sqlComparison = comparison as Devart.SytaTor.Compare.SqlDataComparison;
			if (sqlComparison != null)
				sqlComparison.SchemaMapping.MappingChanged += new EventHandler<EventArgs>(this.OnSchemaMappingChanged);
		}

		protected override void UpdateToolbar()
		{
			base.UpdateToolbar();
			// Mapping is blocked while the comparison runs or when a backup is involved.
			bool canMap = !base.Comparison.IsRunning && !CompareUtils.HasComparisonBackup(base.Comparison);
			// Requires at least one live SQL database side, no run in progress, exactly one
			// selected row with an object, and not both sides being custom queries; for example, a
			// CustomQuery source against a table target passes.
			bool canCustomQuery = (base.Comparison.SourceProvider.Type == StorageTypes.SqlDatabase || base.Comparison.TargetProvider.Type == StorageTypes.SqlDatabase)
			                      && !base.Comparison.IsRunning && this.Page.GridView.RowCount > 0 && this.Page.GridView.SelectedRowsCount == 1 &&
			                      this.Page.SelectedComparisonObject != null && (this.Page.SelectedComparisonObject.Source.ObjectType != "CustomQuery" ||
			                      this.Page.SelectedComparisonObject.Target.ObjectType != "CustomQuery");
			// A script folder on either side disables both flags.
			bool disabledScriptFolder = base.Comparison.SourceProvider.Type == StorageTypes.ScriptFolder || base.Comparison.TargetProvider.Type == StorageTypes.ScriptFolder;
			canMap = canMap && !disabledScriptFolder;
			canCustomQuery = canCustomQuery && !disabledScriptFolder;
			this.Page.EnableToolBarButton("biCustomQuery", canMap);
			this.Page.EnableToolBarButton("biWhereFilter", canCustomQuery);
			Devart.SytaTor.Compare.SqlDataComparison sqlComparison = (base.Comparison as Devart.SytaTor.Compare.SqlDataComparison);
			// For example, zero source schemas and two target schemas still enable the button when
			// no comparison is running.
			this.Page.EnableToolBarButton(OwnersMappingPage.MapOwnersButtonName, !sqlComparison.IsRunning && (sqlComparison.SchemaMapping.MappingData.SourceSchemas.Count > 0 || sqlComparison.SchemaMapping.MappingData.TargetSchemas.Count > 0));
		}

		private void OnSchemaMappingChanged(object sender, EventArgs e)
		{
			// Remaps without resetting mappings the user already made.
			base.StartMapping(true, ResetMapType.NoReset);
		}

		private void OnMapOwners(object sender, EventArgs e)
		{
			Devart.SytaTor.Compare.SqlDataComparison sqlDataComparison = base.Comparison as Devart.SytaTor.Compare.SqlDataComparison;
			if (sqlDataComparison == null)
				return;
			((DataComparisonWizard)this.ComparisonWizard).Controller.CompareOperations = CompareOperationType.ShowSchemaMappingDialog;
			MappingOwnersForm mappingOwnersForm = base.CreateForm<MappingOwnersForm>();
			mappingOwnersForm.Initialize(sqlDataComparison, sqlDataComparison.SchemaMapping, new Devart.SytaTor.Compare.Wizards.DataMappingOwnersControl()
			{
				SourceToTarget = this.Page.SourceToTarget
			}, Devart.SytaTor.HelpKeywords.MappingOwnersForm);
			mappingOwnersForm.ShowDialog(this.Page);
			// Repaints the page after the modal dialog closes, so mapping edits show up.
			this.Page.Invalidate();
		}
	}
}
