/*
 * Output page for data synchronization. Its "open script in editor" check box is labelled with the
 * configured editor as a link and is enabled only when saving to a file. Refresh-after is not
 * allowed when the receiving side is a data backup. When executing straight to the database, the
 * isolation level from the query-execution settings is copied into the synchronization options.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace App.SqlCompare
{
	internal class DataSyncOutputPage : DataSynchronizationOutputPage
	{
		public DataSyncOutputPage(Devart.Shell.IWizard wizard)
			: base(wizard)
		{
			// HTML drawing must be on so that the <href> markup written by
			// UpdateOpenScriptInEditorText shows as a link that raises HyperlinkClick.
			chkOpenScriptInEditor.Properties.AllowHtmlDraw = DefaultBoolean.True;
			chkOpenScriptInEditor.Properties.HyperlinkClick += OnOpenScriptInEditorHyperlinkClick;
		}

		protected override bool CanEnableRefreshAfter
		{
			get
			{
				// The receiving side is chosen by direction: the target provider when syncing
				// source to target, otherwise the source provider.
				return (databaseSynchronizationWizard.SourceToTargetDirection ? databaseSynchronizationWizard.TargetProvider : databaseSynchronizationWizard.SourceProvider).Type != StorageTypes.DataBackup;
			}
		}

		protected override bool CanChangeScriptsFolderStructure
		{
			get
			{
				return false;
			}
		}

		protected override void LoadStateInternal(bool shouldUpdateEditControls)
		{
			base.LoadStateInternal(shouldUpdateEditControls);

			if (shouldUpdateEditControls)
			{
				UpdateOpenScriptInEditorText();
				// Called with a null sender so the editor check box's enabled state matches the
				// loaded radio buttons.
				OnSaveToFileCheckedChanged(null, EventArgs.Empty);
			}
		}

		protected override void OnSaveToFileCheckedChanged(object sender, EventArgs e)
		{
			base.OnSaveToFileCheckedChanged(sender, e);
			chkOpenScriptInEditor.Enabled = rbSaveToFile.Checked;
		}

		protected override void UpdateSynchronizationOptions(IMetadataProvider targetProvider)
		{
			base.UpdateSynchronizationOptions(targetProvider);

			if (rbExecuteToDatabase.Checked)
			{
				var options = Devart.Shell.ServiceManager.Options.GetOptionGroup("SqlServerQueryExecution");
				// The isolation level comes from the SqlServerQueryExecution group.
				// AddTransactionIsolationLevel is set to false whenever execution goes straight to
				// the database.
				databaseSynchronizationWizard.Options.SetValue("TransactionIsolationLevel", options.GetValue("TransactionIsolationLevel"));
				databaseSynchronizationWizard.Options.SetValue("AddTransactionIsolationLevel", false);
			}
		}

		private void UpdateOpenScriptInEditorText()
		{
			EditorType editorType = ((SqlCompareDocumentOptionGroup)Devart.Shell.ServiceManager.Options.GetOptionGroup("SqlServerDataCompareDocument")).EditorType;
			// Any editor type not listed below leaves the name empty, so the link text is empty.
			string toolName = string.Empty;
			switch (editorType)
			{
				case EditorType.Internal:
					toolName = SqlCompareSR.TheInternalEditor;
					break;
				case EditorType.MSSMS2012:
					toolName = SqlCompareSR.MSSMS2012_Name;
					break;
				case EditorType.MSSMS2014:
					toolName = SqlCompareSR.MSSMS2014_Name;
					break;
				case EditorType.MSSMS2016:
					toolName = SqlCompareSR.MSSMS2016_Name;
					break;
				case EditorType.MSSMS2017:
					toolName = SqlCompareSR.MSSMS2017_Name;
					break;
				case EditorType.MSSMS2018:
					toolName = SqlCompareSR.MSSMS2018_Name;
					break;
				case EditorType.MSSMS19:
					toolName = SqlCompareSR.MSSMS19_Name;
					break;
			}
			chkOpenScriptInEditor.Text = string.Format("{0} <href>{1}</href>", SqlCompareRes.SqlSchemaSynchronizationOutputPage_chkOpenScriptInEditor_Text, toolName);
		}

		private void OnOpenScriptInEditorHyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			// Opens the data comparison sync options, then rebuilds the label so the link shows
			// whichever editor is now configured.
			Devart.Shell.ServiceManager.Options.EditOptions("DataComparison\\DataComparisonSync");
			UpdateOpenScriptInEditorText();
		}
	}
}
