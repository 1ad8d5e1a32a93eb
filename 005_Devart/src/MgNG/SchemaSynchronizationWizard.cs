/*
 * Adapts the schema synchronization wizard to SQL Server. It supplies a SQL Server options page
 * type, keyed by its own OptionsId, and a SQL Server output page. Once options are set, it fills
 * in a default backup path from the target server if the user asked for a backup without a path.
 * It also blocks leaving the options page when assemblies go through files and their storage path
 * is empty or invalid.
 */
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using System;
using System.Text;
using System.Windows.Forms;
using Devart.SytaTor.Compare.UI.Wizards;
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;
using Devart.SytaTor.Compare.Wizards;

namespace MgNG;

internal class SqlDBSynchronizationPageBase<TComparisonObject> : DatabaseSynchronizationOptionsPage<TComparisonObject> where TComparisonObject : class, IComparisonObject
{
	protected override string OptionsId => "SqlServerSchemaSynchronization";

	public SqlDBSynchronizationPageBase(IWizard wizard)
		: base(wizard)
	{
	}
}

internal class SchemaSynchronizationWizard : Devart.SytaTor.Compare.Wizards.SchemaSynchronizationWizard
{
	/// <summary>
	/// The generic options page is closed over SchemaComparisonObject, so it works on schema
	/// comparison items.
	/// </summary>
	protected override Type GeneralPageType => typeof(SqlDBSynchronizationPageBase<SchemaComparisonObject>);

	protected override Type OutputPageType => typeof(App.SqlCompare.SqlSynchronizationOutputPage);

	public SchemaSynchronizationWizard(IIocContainer container)
		: base(container)
	{
		base.Name = "SchemaSynchronizationWizard";
	}

	protected override void OnOptionsSet()
	{
		// The base handler runs first, and SetBackupPath then reads the resulting Options.
		base.OnOptionsSet();
		SetBackupPath();
	}

	private void SetBackupPath()
	{
		DatabaseMetadataProvider databaseMetadataProvider = base.TargetProvider as DatabaseMetadataProvider;
		// This applies only to a database target whose server reports the SupportsBackupDatabase
		// property.
		if (databaseMetadataProvider != null && databaseMetadataProvider.Type == StorageTypes.Database && databaseMetadataProvider.ServerInformation.IsPropertySupported("SupportsBackupDatabase"))
		{
			// A path the user already set is kept. The server's DefaultBackupPath is used only
			// when no path exists and BackupDatabase is true.
			if (base.Options.GetValue("BackupPathName") == null && base.Options.GetValue<bool>("BackupDatabase"))
			{
				base.Options.SetValue("BackupPathName", databaseMetadataProvider.ServerInformation.GetProperty("DefaultBackupPath"));
			}
		}
	}

	protected override bool IsPageValid(string pageName)
	{
		if (pageName == "PageSchemaSynchronizationOptions" && (bool)base.Options.GetValue("SynchronizeAsmViaFiles"))
		{
			string value = (string)base.Options.GetValue("AssembliesStoragePath");
			if (string.IsNullOrEmpty(value))
			{
				ServiceManager.Messages.ShowWarning(null, SqlCompareSR.AssembliesFolderEmpty);
				return false;
			}
			if (!FileUtils.IsFileOrFolderPathValid(value))
			{
				// The warning text is the invalid-folder message, followed by a line listing the
				// characters a folder name may not contain.
				StringBuilder stringBuilder = new StringBuilder(SqlCompareSR.AssembliesFolderInvalid);
				stringBuilder.AppendLine(string.Format(ErrorsRes.InvalidFolderName, FileUtils.GetInvalidCharsString(include: true)));
				ServiceManager.Messages.ShowWarning(base.Window, stringBuilder.ToString());
				return false;
			}
		}
		return base.IsPageValid(pageName);
	}
}
