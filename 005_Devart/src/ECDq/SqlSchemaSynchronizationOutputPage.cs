/*
 * Output page of the SQL schema synchronization wizard. The open-in-editor check box has an HTML
 * caption whose link names the configured editor. Clicking the link opens the sync options and
 * rebuilds the caption from the stored editor type. When executing to a database, the page copies
 * query execution settings into the wizard options.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer.MsSms;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace ECDq {
	internal class SqlSchemaSynchronizationOutputPage : SchemaSynchronizationOutputPage {
		public SqlSchemaSynchronizationOutputPage(IWizard wizard)
			: base(wizard) {
			// HTML drawing makes the href part of the caption render as a link that raises
			// HyperlinkClick.
			chkOpenScriptInEditor.Properties.AllowHtmlDraw = DefaultBoolean.True;
			chkOpenScriptInEditor.Properties.HyperlinkClick += OnOpenScriptInEditorHyperlinkClick;
		}

		protected override void LoadStateInternal(bool firstTime) {
			base.LoadStateInternal(firstTime);

			// On the first load only, the caption is set from the stored editor type and the
			// save-to-file handler runs once with a null sender.
			if (firstTime) {
				//update smms button caption
				var shellOptions = (SqlCompareDocumentOptionGroup)ServiceManager.Options.GetOptionGroup("SqlServerSchemaCompareDocument");
				SetMSSMSButtonCaption(shellOptions.EditorType);

				OnSaveToFileCheckedChanged(null, System.EventArgs.Empty);
			}
		}

		public override void SaveState() {
			base.SaveState();

			((Devart.Shell.Wizards.Wizard)Wizard).ChangeSequence();
		}

		void SetMSSMSButtonCaption(EditorType editorType) {
			// An editor type with no case leaves this empty, giving an empty link.
			string smstype = string.Empty;

			switch (editorType) {
				case EditorType.Internal:
					smstype = SqlCompareSR.TheInternalEditor;
					break;
				case EditorType.MSSMS2016:
					smstype = SqlCompareSR.MSSMS2016_Name;
					break;
				case EditorType.MSSMS17:
					smstype = SqlCompareSR.MSSMS17_Name;
					break;
				case EditorType.MSSMS18:
					smstype = SqlCompareSR.MSSMS18_Name;
					break;
				case EditorType.MSSMS19:
					smstype = SqlCompareSR.MSSMS19_Name;
					break;
				case EditorType.MSSMS20:
					smstype = SqlCompareSR.MSSMS20_Name;
					break;
				case EditorType.MSSMS21:
					smstype = SqlCompareSR.MSSMS21_Name;
					break;
				case EditorType.MSSMS22:
					smstype = SqlCompareSR.MSSMS22_Name;
					break;
			}

			chkOpenScriptInEditor.Text = string.Format("{0} <href>{1}</href>",
				SqlCompareRes.SqlSchemaSynchronizationOutputPage_chkOpenScriptInEditor_Text, smstype);
		}

		void OnOpenScriptInEditorHyperlinkClick(object sender, HyperlinkClickEventArgs e) {
			ServiceManager.Options.EditOptions("SchemaComparison\\SchemaComparisonSync");
			// Re-read after the options call so the caption follows any change made there.
			var shellOptions = (SqlCompareDocumentOptionGroup)ServiceManager.Options.GetOptionGroup("SqlServerSchemaCompareDocument");
			SetMSSMSButtonCaption(shellOptions.EditorType);
		}

		protected override void UpdateSynchronizationOptions(IMetadataProvider destProvider) {
			base.UpdateSynchronizationOptions(destProvider);
			if (rbExecuteToDatabase.Checked) {
				// Only when executing to a database: a script destination turns VerifyTableData
				// off, and a null provider skips that step. The isolation level is then copied
				// from the query execution options and AddTransactionIsolationLevel is cleared.
				if (destProvider != null && destProvider.Type == StorageTypes.Script) {
					databaseSynchronizationWizard.Options.SetValue("VerifyTableData", false);
				}
				var queryExecGroup = ServiceManager.Options.GetOptionGroup("SqlServerQueryExecution");
				databaseSynchronizationWizard.Options.SetValue("TransactionIsolationLevel", queryExecGroup.GetValue("TransactionIsolationLevel"));
				databaseSynchronizationWizard.Options.SetValue("AddTransactionIsolationLevel", false);
			}
		}
	}
}
