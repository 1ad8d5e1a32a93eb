/*
 * SQL schema synchronization wizard. It fills a default backup path from the target server
 * whenever options are set and checks the assemblies folder on the options page. It also supplies
 * the SQL-specific general and output page types.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.MetadataProviders;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Wizards;

namespace ECDq {
	internal class SqlSchemaSynchronizationWizard : SchemaSynchronizationWizard {
		public SqlSchemaSynchronizationWizard(IIocContainer container):base(container)
		{
			Name = "SchemaSynchronizationWizard";
		}

		protected override void OnOptionsSet() {
			base.OnOptionsSet();
			UpdateBackupPropertiesFromDatabase();
		}

		void UpdateBackupPropertiesFromDatabase() {
			var databaseProvider = TargetProvider as DatabaseMetadataProvider;
			// A path is filled only for a database target whose server supports backup, when no
			// BackupPathName is set yet and BackupDatabase is true, so a path already set is never
			// overwritten.
			if (databaseProvider != null && databaseProvider.Type == StorageTypes.Database &&
			    databaseProvider.ServerInformation.IsPropertySupported("SupportsBackupDatabase") &&
			    Options.GetValue("BackupPathName") == null && Options.GetValue<bool>("BackupDatabase")) {
				var defaultBackupPath = databaseProvider.ServerInformation.GetProperty("DefaultBackupPath");
				Options.SetValue("BackupPathName", defaultBackupPath);
			}
		}

		protected override bool IsPageValid(string id) {
			if (id == "PageSchemaSynchronizationOptions") {
				// These checks apply only to the options page with SynchronizeAsmViaFiles on. An
				// empty path or an invalid path shows a warning and makes the page invalid, and
				// the invalid case also lists the forbidden characters.
				if ((bool) Options.GetValue("SynchronizeAsmViaFiles")) {
					string path = (string) Options.GetValue("AssembliesStoragePath");
					if (string.IsNullOrEmpty(path)) {
						ServiceManager.Messages.ShowWarning(null, SqlCompareSR.AssembliesFolderEmpty);
						return false;
					}
					if (!FileUtils.IsFileOrFolderPathValid(path)) {
						StringBuilder sb = new StringBuilder (SqlCompareSR.AssembliesFolderInvalid);
						sb.AppendLine( string.Format(ErrorsRes.InvalidFolderName, FileUtils.GetInvalidCharsString(true)));
						ServiceManager.Messages.ShowWarning(Window, sb.ToString());
						return false;
					}
				}
			}
			return base.IsPageValid(id);
		}

		protected override Type GeneralPageType
		{
			get
			{
				return typeof(SqlSchemaSynchronizationGeneralPage<SchemaComparisonObject>);
			}
		}

		protected override Type OutputPageType
		{
			get
			{
				return typeof(SqlSchemaSynchronizationOutputPage);
			}
		}
	}
}
