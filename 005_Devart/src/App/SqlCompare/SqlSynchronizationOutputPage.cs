/*
 * Provides the output page for SQL Server schema synchronization. Its open-script-in-editor
 * checkbox caption carries an HTML hyperlink naming the configured editor. Clicking the link opens
 * the options dialog, and the caption is rebuilt from the SqlServerSchemaCompareDocument option
 * group. The page also overrides synchronization options when the script is executed straight
 * against the database, and recomputes the wizard sequence after saving.
 */
using System;
using System.Windows.Forms;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.UI;
using Devart.Shell.Wizards;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace App.SqlCompare
{
	class SqlSynchronizationOutputPage : Devart.SytaTor.Compare.Wizards.SchemaSynchronizationOutputPage
	{
		public SqlSynchronizationOutputPage(IWizard Wizard) : base(Wizard)
		{
			// HTML drawing must be on for the href markup that SetEditorCaption writes to render
			// as a clickable link.
			this.chkOpenScriptInEditor.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
			this.chkOpenScriptInEditor.Properties.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.chkOpenScriptInEditor_Properties_HyperlinkClick);
		}

		protected override void LoadStateInternal(bool silent)
		{
			base.LoadStateInternal(silent);
			if (silent)
			{
				SqlCompareDocumentOptionGroup options = (SqlCompareDocumentOptionGroup)ServiceManager.Options.GetOptionGroup("SqlServerSchemaCompareDocument");
				this.SetEditorCaption(options.EditorType);
				this.OnSaveToFileCheckedChanged(null, EventArgs.Empty);
			}
		}

		public override void SaveState()
		{
			base.SaveState();
			Devart.Shell.Wizards.Wizard wizard = (Devart.Shell.Wizards.Wizard)base.Wizard;
			wizard.ChangeSequence();
		}

		private void SetEditorCaption(EditorType values)
		{
			string EditorName = string.Empty;
			// Editor types without a case leave EditorName empty, so the link has no text.
			switch (values)
			{
				case EditorType.Internal:
					EditorName = string.Format("{0}", SqlCompareSR.TheInternalEditor);
					break;
				case EditorType.MSSMS2012:
					EditorName = string.Format("{0}", SqlCompareSR.MSSMS2012_Name);
					break;
				case EditorType.MSSMS2014:
					EditorName = string.Format("{0}", SqlCompareSR.MSSMS2014_Name);
					break;
				case EditorType.MSSMS2016:
					EditorName = string.Format("{0}", SqlCompareSR.MSSMS2016_Name);
					break;
				case EditorType.MSSMS2017:
					EditorName = string.Format("{0}", SqlCompareSR.MSSMS2017_Name);
					break;
				case EditorType.MSSMS2018:
					EditorName = string.Format("{0}", SqlCompareSR.MSSMS2018_Name);
					break;
				case EditorType.MSSMS19:
					EditorName = string.Format("{0}", SqlCompareSR.MSSMS19_Name);
					break;
			}
			chkOpenScriptInEditor.Text = string.Format("{0} <href>{1}</href>", SqlCompareRes.SqlSchemaSynchronizationOutputPage_chkOpenScriptInEditor_Text, EditorName);
		}

		private void chkOpenScriptInEditor_Properties_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
		{
			// The option group is reread after EditOptions so the caption shows the editor type
			// set there.
			ServiceManager.Options.EditOptions("SchemaComparison\\SchemaComparisonSync");
			SqlCompareDocumentOptionGroup options = (SqlCompareDocumentOptionGroup)ServiceManager.Options.GetOptionGroup("SqlServerSchemaCompareDocument");
			this.SetEditorCaption(options.EditorType);
		}

		protected override void UpdateSynchronizationOptions(IMetadataProvider target)
		{
			base.UpdateSynchronizationOptions(target);
			// These overrides apply only when executing to the database. A DbProviderObject target
			// turns off VerifyTableData, the isolation level is copied from the
			// SqlServerQueryExecution options, and AddTransactionIsolationLevel is cleared.
			if (this.rbExecuteToDatabase.Checked)
			{
				if ((target != null && target.Type == StorageTypes.DbProviderObject))
				{
					this.databaseSynchronizationWizard.Options.SetValue("VerifyTableData", false);
				}
				IOptionGroup sqlSyncOptions = ServiceManager.Options.GetOptionGroup("SqlServerQueryExecution");
				this.databaseSynchronizationWizard.Options.SetValue("TransactionIsolationLevel", sqlSyncOptions.GetValue("TransactionIsolationLevel"));
				this.databaseSynchronizationWizard.Options.SetValue("AddTransactionIsolationLevel", false);
			}
		}
	}
}
