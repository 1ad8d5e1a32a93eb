/*
 * Works out, for each named SQL Server data synchronization option, its display text, its dialog
 * editor, whether it is enabled or visible, its effective value and the side effects of changing
 * it, reading and writing an IOptionGroup. The metadata provider comes from the
 * DataSynchronization context: the target provider when SourceToTargetDirection is true, the
 * source provider otherwise. When that provider is a catalog and the synchronize type is Script,
 * GetValue forces most options to false and IsEnabled disables them. Edit writes dialog results
 * back into the group and GetDisplayText shows them; OnValueChanging and SetValue keep dependent
 * options consistent and add the names the caller must refresh. Most methods hand unhandled names
 * to the base controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.Editors;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Contains logic for various SQL Server data synchronization options.
	/// </summary>
	internal class SqlDataSynchronizationOptionGroupController : DataSynchronizationOptionGroupController
	{

		#region IOptionGroupController members

		/// <inheritdoc/>
		public override string GetDisplayText(object context, IOptionGroup group, string name)
		{
			// Stays null until a case fills it; each case formats its own resource string around
			// the value.
			var value = default(string);

			switch (name)
			{
				case "BackupDatabase":
					value = group.GetValue<string>("BackupPathName");

					// With no stored backup path, a catalog provider gets the user's Personal
					// folder plus "\Backup", which is written into the group, so building display
					// text also changes the option value; other providers only show the
					// placeholder prompt and store nothing.
					if (string.IsNullOrEmpty(value))
					{
						if (GetMetadataProvider(context).Type.Equals(StorageTypes.Catalog))
						{
							value = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Backup";
							group.SetValue("BackupPathName", value);
						}
						else
						{
							value = SqlCompareSR.EnterPath;
						}
					}

					return string.Format(CompareSR.DataSynchronizationOptions_BackupPath, value);
				case "SynchronizeViaFiles":
					value = (string)group.GetValue("FileStoragePath");

					if (string.IsNullOrEmpty(value))
					{
						// With no file storage path, a file-based synchronization offers the
						// folder of its output file (for "C:\out\sync.sql", Path.GetDirectoryName
						// gives "C:\out"); this fallback is only displayed, never stored.
						if ((SynchronizeType)group.GetValue("SynchronizeType") == SynchronizeType.File && !string.IsNullOrEmpty((string)group.GetValue("SynchronizationFileName")))
						{
							value = Path.GetDirectoryName((string)group.GetValue("SynchronizationFileName"));
						}
						else
						{
							value = SqlCompareSR.EnterPath;
						}
					}

					return string.Format(CompareSR.DataSynchronizationOptions_SyncLobsViaFilesExpression, value);
				case "BackupExtension":
					return string.Format(CompareSR.DataSynchronizationOption_BackupExtension, group.GetValue<string>("BackupExtensionName"));
				case "AddTransactionIsolationLevel":
					return string.Format(SqlCompareSR.SynchronizationOptions_TransactionIsolationLevel, SqlDbObjectUtils.GetStringValue(group.GetValue<SyncTransactionIsolationLevel>("TransactionIsolationLevel")));
				case "AddBackupType":
					return string.Format(SqlCompareSR.SchemaSynchronizationOption_AddBackupType, SqlDbObjectUtils.GetStringValue(group.GetValue<SyncBackupType>("BackupType")));
			}

			// Names without special text return null, and GetName passes this result through
			// unchanged.
			return null;
		}

		/// <inheritdoc/>
		public override bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			// These five names are the ones that GetDisplayText formats and Edit opens dialogs
			// for.
			switch (name)
			{
				case "BackupDatabase":
				case "SynchronizeViaFiles":
				case "BackupExtension":
				case "AddTransactionIsolationLevel":
				case "AddBackupType":
					return true;
			}

			return base.HasSpecialEditor(context, group, name);
		}

		/// <inheritdoc/>
		public override bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			switch (name)
			{
				case "BackupDatabase":
					var backupPathValueBackupDatabase = (string)group.GetValue("BackupPathName");

					// A database provider whose connection support does not implement
					// ISqlBackupConnectionSupport is browsed through a file system browser
					// resolved from the SQL provider container with that connection support as
					// argument; every other provider uses the local folder dialog. Cancelling the
					// first dialog does not fall back to the second.
					if (GetMetadataProvider(context) is DatabaseMetadataProvider databaseMetadataProvider && !(databaseMetadataProvider.ConnectionSupport is ISqlBackupConnectionSupport))
					{
						var folderBrowserFormBackupDatabase = new FolderBrowserForm(ServiceManager.GetContainer(Constants.SqlProviderId)
							.Resolve<IFileSystemBrowserProvider>(new object[] { databaseMetadataProvider.ConnectionSupport }), backupPathValueBackupDatabase);
						if (folderBrowserFormBackupDatabase.ShowDialog() == DialogResult.OK)
						{
							group.SetValue("BackupPathName", folderBrowserFormBackupDatabase.SelectedPath);
							return true;
						}
					}
					else if (CmdSettingsEditorUtils.GetFolderBrowserDialogValue(out object result, backupPathValueBackupDatabase))
					{
						group.SetValue("BackupPathName", result.ToString());
						return true;
					}
					break;
				case "SynchronizeViaFiles":
					var backupPathValueSynchronizeViaFiles = (string)group.GetValue("FileStoragePath");

					if (CmdSettingsEditorUtils.GetFolderBrowserDialogValue(out object newBackupPath, backupPathValueSynchronizeViaFiles))
					{
						group.SetValue("FileStoragePath", newBackupPath.ToString());
						return true;
					}
					break;
				case "BackupExtension":
					var backupExtensionName = group.GetValue<string>("BackupExtensionName");

					// Confirming the editor sets the BackupExtension flag as well as the name, so
					// choosing a name also turns the option on.
					using (var customValueEditor = new CustomValueEditor(backupExtensionName, CompareSR.DataSynchronizationOption_BackupExtensionName))
					{
						customValueEditor.AllowZeroValue = true;
						customValueEditor.MaxValue = 100;
						customValueEditor.SetCurrentItem(backupExtensionName);

						if (customValueEditor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
						{
							group.SetValue("BackupExtension", true);
							group.SetValue("BackupExtensionName", customValueEditor.Result);
							return true;
						}
					}
					break;
				case "AddTransactionIsolationLevel":
					var oldAddTransactionIsolationLevel = group.GetValue<SyncTransactionIsolationLevel>("TransactionIsolationLevel");

					using (var customLookupEditor = new CustomLookUpEditor(oldAddTransactionIsolationLevel, SqlCompareSR.SynchronizationOptions_TransactionIsolationLevelValue))
					{
						// Maps each enum member to its display string; the lookup binds Key as the
						// value and Value as the text, and DropDownRows equals the member count so
						// the list shows every level without scrolling.
						var dataSource = new Dictionary<SyncTransactionIsolationLevel, string>();

						foreach (var prop in Enum.GetValues(typeof(SyncTransactionIsolationLevel)))
						{
							dataSource.Add((SyncTransactionIsolationLevel)prop, SqlDbObjectUtils.GetStringValue((SyncTransactionIsolationLevel)prop));
						}

						customLookupEditor.LookupProperties.ValueMember = "Key";
						customLookupEditor.LookupProperties.DisplayMember = "Value";
						customLookupEditor.LookupProperties.ShowHeader = false;
						customLookupEditor.LookupProperties.ShowFooter = false;
						customLookupEditor.LookupProperties.PopupFormMinSize = new Size(100, 25);
						customLookupEditor.LookupProperties.PopupSizeable = false;
						customLookupEditor.LookupProperties.Columns.Add(new LookUpColumnInfo("Value"));
						customLookupEditor.LookupProperties.DataSource = dataSource;
						customLookupEditor.LookupProperties.DropDownRows = dataSource.Count;

						if (customLookupEditor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
						{
							// The flag is set together with the level, so picking a level also
							// switches the option on.
							group.SetValue("AddTransactionIsolationLevel", true);
							group.SetValue("TransactionIsolationLevel", (SyncTransactionIsolationLevel)customLookupEditor.Result);
							return true;
						}
					}

					break;
				case "AddBackupType":
					var oldAddBackupType = group.GetValue<SyncBackupType>("BackupType");

					using (var customLookupEditor = new CustomLookUpEditor(oldAddBackupType, SqlCompareSR.SchemaSynchronizationOption_BackupTypeValue))
					{
						// Built the same way as the isolation level list, with one entry per
						// SyncBackupType member.
						var dataSource = new Dictionary<SyncBackupType, string>();

						foreach (var prop in Enum.GetValues(typeof(SyncBackupType)))
						{
							dataSource.Add((SyncBackupType)prop, SqlDbObjectUtils.GetStringValue((SyncBackupType)prop));
						}

						customLookupEditor.LookupProperties.ValueMember = "Key";
						customLookupEditor.LookupProperties.DisplayMember = "Value";
						customLookupEditor.LookupProperties.ShowHeader = false;
						customLookupEditor.LookupProperties.ShowFooter = false;
						customLookupEditor.LookupProperties.PopupFormMinSize = new Size(100, 25);
						customLookupEditor.LookupProperties.PopupSizeable = false;
						customLookupEditor.LookupProperties.Columns.Add(new LookUpColumnInfo("Value"));
						customLookupEditor.LookupProperties.DataSource = dataSource;
						customLookupEditor.LookupProperties.DropDownRows = dataSource.Count;

						if (customLookupEditor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
						{
							group.SetValue("AddBackupType", true);
							group.SetValue("BackupType", (SyncBackupType)customLookupEditor.Result);
							return true;
						}
					}
					break;
			}

			// Reached on cancel or an unhandled name; false tells the caller nothing changed.
			return false;
		}

		/// <inheritdoc/>
		public override bool IsEnabled(object context, IOptionGroup group, string name)
		{
			var metadataProvider = GetMetadataProvider(context);
			// True only when the provider is a catalog and the synchronize type is Script. Unlike
			// GetValue, this method does not check the provider for null.
			var isCatalogType = metadataProvider.Type.Equals(StorageTypes.Catalog) && group.GetValue<SynchronizeType>("SynchronizeType").Equals(SynchronizeType.Script);

			switch (name)
			{
				case "IncludeUseDatabase":
					// Enabled only when the synchronize type is not Script.
					return !isCatalogType && (SynchronizeType)group.GetValue("SynchronizeType") != SynchronizeType.Script;
				case "BackupPathName":
					return metadataProvider.Type != StorageTypes.FileStorage;
				case "BackupDatabase":
					return !isCatalogType && metadataProvider.ServerInformation.IsPropertySupported("SupportsBackupDatabase");
				case "CreateBackupFolder":
					// Goes through this class's GetValue, so BackupDatabase reads as false in the
					// catalog-script case and its dependents become disabled.
					return !isCatalogType && (bool)GetValue(context, group, "BackupDatabase");
				case "NeedCompressBackup":
					return metadataProvider.ServerInformation.IsPropertySupported("SupportsBackupCompress") && (bool)GetValue(context, group, "BackupDatabase");
				case "AddBackupType":
				case "BackupExtension":
					return metadataProvider.ServerInformation.IsPropertySupported("SupportsBackupDatabase") && (bool)GetValue(context, group, "BackupDatabase");
				case "DisableDmlTriggers":
				case "DisableForeignKeys":
				case "CheckConcurrencyUpdates":
				case "ExecuteAsSingleTransaction":
				case "DropCheckConstraints":
					// These options are disabled while DropKeys is checked.
					return !isCatalogType && !(bool)group.GetValue("DropKeys");
				case "ReseedIdentityColumns":
				case "ExcludeComments":
				case "IncludePrintComments":
				case "DisableSecurityPolicy":
				case "DeployDatabaseInSingleUserMode":
				case "DropKeys":
					return !isCatalogType;
				case "RestoreConstraintsWithCheck":
					// Enabled only while check constraints are dropped or foreign keys disabled;
					// OnValueChanging clears the option when neither holds.
					return !isCatalogType && ((bool)group.GetValue("DropCheckConstraints") || (bool)group.GetValue("DisableForeignKeys"));
				case "AddingErrorHandling":
					return !isCatalogType && !(bool)group.GetValue("ExecuteAsSingleTransaction");
				case "AddTransactionIsolationLevel":
					return !isCatalogType && (bool)group.GetValue("ExecuteAsSingleTransaction") && (SynchronizeType)group.GetValue("SynchronizeType") != SynchronizeType.Script;
				case "DisableDdlTriggers":
					// Uses the same version threshold as GetValue, so an option disabled here also
					// reads as false there.
					return !isCatalogType && metadataProvider.ServerInformation.ServerVersionNumber >= 9000000;
				case "SynchronizeViaFiles":
					return !isCatalogType && metadataProvider.ServerInformation.ServerVersionNumber >= 9000000 &&
						   !(bool)metadataProvider.ServerInformation.GetProperty("IsSqlAzure");
				default:
					return true;
			}
		}

		/// <inheritdoc/>
		public override bool IsVisible(object context, IOptionGroup group, string name)
		{
			// These two values are never listed on their own; they are chosen through the
			// AddTransactionIsolationLevel and AddBackupType editors and shown in those options'
			// text.
			if (name == "TransactionIsolationLevel" || name == "BackupType")
				return false;
			return base.IsVisible(context, group, name);
		}

		/// <inheritdoc/>
		public override bool OnValueChanging(object context, IOptionGroup group, string name, object newValue,
			IList<string> optionsToRefresh)
		{
			var isModified = false;
			var dropKeys = (bool)group.GetValue("DropKeys");
			var disableFKeys = (bool)group.GetValue("DisableForeignKeys");
			var restoreConstraintsWithCheck = (bool)group.GetValue("RestoreConstraintsWithCheck");
			// newValue must be a boolean for every name, since it is cast before the switch.
			var isTrueNewValue = (bool)newValue;

			switch (name)
			{
				case "BackupDatabase":
					// Turning backups on resets the three dependents to their defaults; turning
					// them off clears all four dependents, including BackupExtension, which
					// enabling leaves as it was.
					if (isTrueNewValue)
					{
						group.SetValue("CreateBackupFolder", group.GetDefaultValue("CreateBackupFolder"));
						group.SetValue("NeedCompressBackup", group.GetDefaultValue("NeedCompressBackup"));
						group.SetValue("AddBackupType", group.GetDefaultValue("AddBackupType"));
					}
					else
					{
						group.SetValue("CreateBackupFolder", isTrueNewValue);
						group.SetValue("NeedCompressBackup", isTrueNewValue);
						group.SetValue("AddBackupType", isTrueNewValue);
						group.SetValue("BackupExtension", isTrueNewValue);
					}
					break;
				case "DropKeys":
					dropKeys = (bool)newValue;
					// DisableForeignKeys follows DropKeys in both directions.
					group.SetValue("DisableForeignKeys", dropKeys);
					optionsToRefresh.Add("DisableForeignKeys");
					break;
				case "DisableForeignKeys":
					disableFKeys = (bool)newValue;
					// DropKeys stays checked only if it already was and DisableForeignKeys is
					// being checked; for example, unchecking DisableForeignKeys while DropKeys is
					// true sets DropKeys to false.
					isModified = (bool)group.GetValue("DropKeys");
					isModified &= (bool)newValue;
					group.SetValue("DropKeys", isModified);
					dropKeys = isModified;
					optionsToRefresh.Add("DropKeys");
					break;
				case "ExecuteAsSingleTransaction":
					var isTrueValue = (bool)newValue;
					// Turning single transaction on also turns on error handling; turning it off
					// leaves error handling unchanged.
					if (isTrueValue)
					{
						group.SetValue("AddingErrorHandling", isTrueValue);
						optionsToRefresh.Add("AddingErrorHandling");
					}
					break;
			}

			// The locals hold values read on entry, updated only for the option being changed. For
			// example, unchecking DisableForeignKeys with DropKeys false and
			// RestoreConstraintsWithCheck true leaves both locals false, so
			// RestoreConstraintsWithCheck is cleared.
			if (!dropKeys && !disableFKeys && restoreConstraintsWithCheck)
			{
				group.SetValue("RestoreConstraintsWithCheck", false);
				optionsToRefresh.Add("RestoreConstraintsWithCheck");
			}

			return base.OnValueChanging(context, group, name, newValue, optionsToRefresh);
		}

		/// <inheritdoc/>
		public override object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			// These three names return their current value as the default, so resetting to
			// defaults leaves them untouched.
			if (name == "SynchronizeType" || name == "SynchronizationEditorFileName" || name == "SynchronizationFileName")
			{
				return group.GetValue(name);
			}

			return base.GetDefaultValue(context, group, name);
		}

		/// <inheritdoc/>
		public override object GetValue(object context, IOptionGroup group, string name)
		{
			var metadataProvider = GetMetadataProvider(context);
			// Null-safe: with no provider, the checks below are skipped and the base value is
			// returned.
			var isCatalogType = metadataProvider != null && metadataProvider.Type.Equals(StorageTypes.Catalog) &&
								group.GetValue<SynchronizeType>("SynchronizeType").Equals(SynchronizeType.Script);
			var serverInformation = metadataProvider?.ServerInformation;

			switch (name)
			{
				case "NeedCompressBackup":
					// Reads as false whenever the server lacks backup compression, whatever value
					// is stored.
					if (isCatalogType || (serverInformation != null && !serverInformation.IsPropertySupported("SupportsBackupCompress")))
						return false;
					break;
				case "DisableDdlTriggers":
					if (isCatalogType || (serverInformation != null && serverInformation.ServerVersionNumber < 9000000))
						return false;
					break;
				case "SynchronizeViaFiles":
					if (isCatalogType || (serverInformation != null && (serverInformation.ServerVersionNumber < 9000000 || (bool)serverInformation.GetProperty("IsSqlAzure"))))
						return false;
					break;
				case "DisableSecurityPolicy":
					if (isCatalogType || (serverInformation != null && !serverInformation.IsPropertySupported("SecurityPolicy")))
						return false;
					break;
				case "ReseedIdentityColumns":
				case "BackupDatabase":
				case "AddBackupType":
				case "CreateBackupFolder":
				case "BackupExtension":
				case "ExecuteAsSingleTransaction":
				case "AddingErrorHandling":
				case "AddTransactionIsolationLevel":
				case "CheckConcurrencyUpdates":
				case "DropCheckConstraints":
				case "DisableDmlTriggers":
				case "DisableForeignKeys":
				case "IncludeUseDatabase":
				case "RestoreConstraintsWithCheck":
				case "DeployDatabaseInSingleUserMode":
				case "ExcludeComments":
				case "IncludePrintComments":
				case "DropKeys":
					// In the catalog-script case each of these reads as false, whatever value is
					// stored.
					if (isCatalogType)
						return false;
					break;
			}

			return base.GetValue(context, group, name);
		}

		/// <inheritdoc/>
		public override bool SetValue(object context, IOptionGroup group, string name, object value,
			   IList<string> optionsToRefresh)
		{
			// Changing BackupDatabase alters the enabled state of these dependents in IsEnabled,
			// so the caller must redraw them.
			if (name == "BackupDatabase")
			{
				optionsToRefresh.Add("CreateBackupFolder");
				optionsToRefresh.Add("NeedCompressBackup");
				optionsToRefresh.Add("AddBackupType");
				optionsToRefresh.Add("BackupExtension");
			}

			// Error handling and isolation level availability both depend on
			// ExecuteAsSingleTransaction in IsEnabled.
			if (name == "ExecuteAsSingleTransaction")
			{
				optionsToRefresh.Add("AddingErrorHandling");
				optionsToRefresh.Add("AddTransactionIsolationLevel");
			}

			return base.SetValue(context, group, name, value, optionsToRefresh);
		}

		/// <inheritdoc/>
		public override string GetName(object context, IOptionGroup group, string name)
		{
			// The name is the display text, so names without special text get null.
			return GetDisplayText(context, group, name);
		}

		#endregion


		#region miscellaneous

		/// <summary>
		/// The context must be a DataSynchronization; any other object makes the cast throw.
		/// </summary>
		private static IMetadataProvider GetMetadataProvider(object context)
		{
			var synchronization = (DataSynchronization)context;
			return synchronization.SourceToTargetDirection ? synchronization.TargetProvider : synchronization.SourceProvider;
		}

		#endregion
	}
}
