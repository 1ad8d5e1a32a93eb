/*
 * Provides the SQL Server schema synchronization wizard and plugs in the SQL options and output
 * pages. It fills in a default backup path once options are set. It also blocks leaving the
 * options page when assemblies are to be synchronized via files without a usable folder.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.UI;
using Devart.Shell.Wizards;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace App.SqlCompare
{
	class SqlSynchronizationWizard : SchemaSynchronizationWizard
	{
		public SqlSynchronizationWizard(IIocContainer Container) : base(Container)
		{
			base.Name = "SchemaSynchronizationWizard";
		}

		protected override void OnOptionsSet()
		{
			base.OnOptionsSet();
			// Runs after the base so it sees the options just applied.
			this.TryEnableBackupDatabase();
		}

		private void TryEnableBackupDatabase()
		{
			var targetProvider = this.TargetProvider as DatabaseMetadataProvider;
			// A default backup path is filled in only when the target is a live connection whose
			// server supports backups, BackupDatabase is on and no BackupPathName is set yet, so
			// an existing path is never overwritten.
			if (targetProvider != null &&
				targetProvider.Type == StorageTypes.DbConnection &&
				((IPropertyProvider)targetProvider.ServerInformation).IsPropertySupported("SupportsBackupDatabase") &&
				base.Options.GetValue("BackupPathName") == null &&
				base.Options.GetValue<bool>("BackupDatabase"))
			{
				object defaultPath = targetProvider.ServerInformation.GetProperty("DefaultBackupPath");
				base.Options.SetValue("BackupPathName", defaultPath);
			}
		}

		protected override bool IsPageValid(string pageKey)
		{
			// Folder checks apply only to the options page with SynchronizeAsmViaFiles on; an
			// empty path or a path with invalid characters shows a warning and fails before base
			// validation runs.
			if ((pageKey == "PageSchemaSynchronizationOptions" && (bool)this.Options.GetValue("SynchronizeAsmViaFiles")))
			{
				string path = (string)this.Options.GetValue("AssembliesStoragePath");
				if (string.IsNullOrEmpty(path))
				{
					ServiceManager.Messages.ShowWarning(null, Devart.SytaTor.SqlServer.SqlCompareSR.AssembliesFolderEmpty);
					return false;
				}
				if ((!Devart.Shell.Common.Utils.FileUtils.IsFileOrFolderPathValid(path)))
				{
					var sb = new System.Text.StringBuilder(Devart.SytaTor.SqlServer.SqlCompareSR.AssembliesFolderInvalid);
					// The warning appends the list of invalid characters to the invalid-folder
					// text.
					sb.AppendLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, Devart.Shell.ErrorsRes.InvalidFolderName, Devart.Shell.Common.Utils.FileUtils.GetInvalidCharsString(true)));
					ServiceManager.Messages.ShowWarning(base.Window, sb.ToString());
					return false;
				}
			}
			return base.IsPageValid(pageKey);
		}

		/// <summary>
		/// Gets the Type of the general page.
		/// </summary>
		/// <returns>The Type of the general page</returns>
		protected override System.Type GeneralPageType
		{
			get
			{
				// The general page is the SQL options page closed over SchemaComparisonObject.
				return typeof(SqlSynchronizationOptionsPage<SchemaComparisonObject>);
			}
		}

		/// <summary>
		/// Gets the Type of the output page.
		/// </summary>
		/// <returns>The Type of the output page</returns>
		protected override System.Type OutputPageType
		{
			get
			{
				return typeof(SqlSynchronizationOutputPage);
			}
		}
	}
}
