/*
 * Drives the schema synchronization options grid: for each option, identified by a string name, it
 * supplies display text, a custom editor, enabled state, effective value, defaults and change
 * cascades, storing everything in the IOptionGroup it is handed. The context must be a
 * SqlSchemaSynchronization; GetMetadataProvider picks its target or source provider by direction,
 * and that provider's storage type and server capabilities decide what is available. GetValue and
 * IsEnabled share one rule: for a SQL Server database with SynchronizeType ExecuteSql, a set of
 * backup and transaction options reads false and is disabled. SetValue and OnValueChanging keep
 * dependent options in step, so option name strings must match across all methods.
 */
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// Represents sql schema synchronization option group controller.
    /// </summary>
    public sealed class SqlSchemaSynchronizationOptionGroupController : IOptionGroupController
    {
        /// <summary>
        /// Gets display text.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The option group.</param>
        /// <param name="name">The name.</param>
        /// <returns>String display text.</returns>
        public string GetDisplayText(object context, IOptionGroup group, string name)
        {
            // The provider is dereferenced without a null check, so here the context must resolve
            // to a provider.
            IMetadataProvider provider = GetMetadataProvider(context);

            string filePath = null;
            switch (name)
            {
                // With no stored backup path on a SQL Server database, a default is built from the
                // user's Personal folder and written back to the group, so merely displaying this
                // option changes its stored value; e.g. a Personal folder of D:\Docs gives
                // D:\Docs\Backup. Other storage types show the enter-path prompt instead.
                case "BackupDatabase":
                    filePath = group.GetValue<string>("BackupPathName");
                    if (string.IsNullOrEmpty(filePath) && provider.Type.Equals(StorageTypes.SqlServerDb))
                    {
                        filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Backup";
                        group.SetValue("BackupPathName", filePath);
                    }
                    else if (string.IsNullOrEmpty(filePath))
                        filePath = SqlCompareSR.EnterPath;

                    return string.Format(CompareSR.DataSynchronizationOptions_BackupPath, filePath);
                case "SynchronizeAsmViaFiles":

                    // With no stored path, a Sql synchronize type falls back to the folder of the
                    // synchronization script, e.g. C:\out\sync.sql shows C:\out; this fallback is
                    // only displayed, never saved.
                    filePath = (string)group.GetValue("AssembliesStoragePath");
                    if (string.IsNullOrEmpty(filePath) && (SynchronizeType)group.GetValue("SynchronizeType") == SynchronizeType.Sql && !string.IsNullOrEmpty((string)group.GetValue("SynchronizationFileName")))
                        filePath = System.IO.Path.GetDirectoryName((string)group.GetValue("SynchronizationFileName"));
                    else if (string.IsNullOrEmpty(filePath))
                        filePath = SqlCompareSR.EnterPath;

                    return string.Format("{0} {1}", SqlCompareSR.SchemaSynchronizationOption_CopyAssembliesFiles, filePath);
                case "BackupExtension":
                    return string.Format(CompareSR.DataSynchronizationOption_BackupExtension, group.GetValue<string>("BackupExtensionName"));
                case "AddTransactionIsolationLevel":
                    return string.Format(SqlCompareSR.SynchronizationOptions_TransactionIsolationLevel, group.GetValue<SyncTransactionIsolationLevel>("TransactionIsolationLevel").GetStringValue());
                case "AddBackupType":
                    return string.Format(SqlCompareSR.SchemaSynchronizationOption_AddBackupType, group.GetValue<SyncBackupType>("BackupType").GetStringValue());
                // Options without custom text get null, and GetName returns the same.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Determines whether the specified option has special editor.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <returns>True if the option has special editor; otherwise false.</returns>
        public bool HasSpecialEditor(object context, IOptionGroup group, string name)
        {
            // These five names are exactly the ones Edit handles; a name added here without a
            // matching case in Edit opens nothing and returns false.
            return name == "BackupDatabase" || name == "SynchronizeAsmViaFiles" || name == "BackupExtension" || name == "AddTransactionIsolationLevel" || name == "AddBackupType";
        }

        /// <summary>
        /// Launches the special editor for the specified option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <param name="optionsToRefresh">The list of names of options which values are changed by this Edit operation.</param>
        /// <returns>True if the special editor was launched; otherwise false.</returns>
        public bool Edit(object context, IOptionGroup group, string name, System.Collections.Generic.IList<string> optionsToRefresh)
        {
            // Each case returns true only after the user confirms and the new value is written to
            // the group; cancelling falls through to return false. optionsToRefresh is never
            // filled here.
            switch (name)
            {
                case "BackupDatabase":
                    string path = (string)group.GetValue("BackupPathName");
                    // A database provider whose connection lacks ISqlBackupConnectionSupport gets
                    // a folder browser resolved from the SQL service container for that
                    // connection; any other provider, including a null or non-database one, uses
                    // the local folder dialog.
                    DatabaseMetadataProvider providerDB = GetMetadataProvider(context) as DatabaseMetadataProvider;
                    if (providerDB != null && !(providerDB.ConnectionSupport is ISqlBackupConnectionSupport))
                    {
                        var browser = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IFileSystemBrowserProvider>(providerDB.ConnectionSupport);
                        FolderBrowserForm dlg = new FolderBrowserForm(browser, path);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            group.SetValue("BackupPathName", dlg.SelectedPath);
                            return true;
                        }
                    }
                    else
                    {
                        object value;
                        if (Devart.SytaTor.UI.CommandLineSettingsEditor.CmdSettingsEditorUtils.GetFolderBrowserDialogValue(out value, path))
                        {
                            group.SetValue("BackupPathName", value.ToString());
                            return true;
                        }
                    }

                    break;
                case "SynchronizeAsmViaFiles":
                    {
                        object value;
                        // Uses the local folder dialog, seeded with the current assemblies path.
                        if (Devart.SytaTor.UI.CommandLineSettingsEditor.CmdSettingsEditorUtils.GetFolderBrowserDialogValue(out value, (string)group.GetValue("AssembliesStoragePath")))
                        {
                            group.SetValue("AssembliesStoragePath", value.ToString());
                            return true;
                        }
                    }
                    break;
                case "BackupExtension":
                    string str = group.GetValue<string>("BackupExtensionName");

                    // On OK the BackupExtension switch is turned on along with the new name, so
                    // choosing a name also enables the option.
                    using (CustomValueEditor editor = new CustomValueEditor(str, CompareSR.DataSynchronizationOption_BackupExtensionName))
                    {
                        editor.AllowZeroValue = true;
                        editor.MaxValue = 100;
                        editor.SetCurrentItem(str);
                        if (editor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
                        {
                            group.SetValue("BackupExtension", true);
                            group.SetValue("BackupExtensionName", editor.Result);
                            return true;
                        }
                    }

                    break;
                case "AddTransactionIsolationLevel":
                    using (Devart.SytaTor.UI.Editors.CustomLookUpEditor editor = new Devart.SytaTor.UI.Editors.CustomLookUpEditor(group.GetValue<SyncTransactionIsolationLevel>("TransactionIsolationLevel"), SqlCompareSR.SynchronizationOptions_TransactionIsolationLevelValue))
                    {
                        // Lists every enum member with its display string; the editor binds Key as
                        // the value and shows Value in a single headerless column.
                        Dictionary<SyncTransactionIsolationLevel, string> dataSource = new Dictionary<SyncTransactionIsolationLevel, string>();
                        foreach (SyncTransactionIsolationLevel value in Enum.GetValues(typeof(SyncTransactionIsolationLevel)))
                        {
                            dataSource.Add(value, value.GetStringValue());
                        }

                        editor.LookupProperties.ValueMember = "Key";
                        editor.LookupProperties.DisplayMember = "Value";
                        editor.LookupProperties.ShowHeader = false;
                        editor.LookupProperties.ShowFooter = false;
                        editor.LookupProperties.PopupFormMinSize = new System.Drawing.Size(100, 25);
                        editor.LookupProperties.PopupSizeable = false;
                        editor.LookupProperties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
                        editor.LookupProperties.DataSource = dataSource;

                        // Sizing the drop-down to the entry count shows every level without
                        // scrolling.
                        editor.LookupProperties.DropDownRows = dataSource.Count;

                        if (editor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
                        {
                            // Picking a level also turns on the AddTransactionIsolationLevel
                            // switch; the result is cast back to the enum, so the editor must
                            // return a dictionary key.
                            group.SetValue("AddTransactionIsolationLevel", true);
                            group.SetValue("TransactionIsolationLevel", (SyncTransactionIsolationLevel)editor.Result);
                            return true;
                        }
                    }

                    break;
                case "AddBackupType":
                    using (Devart.SytaTor.UI.Editors.CustomLookUpEditor editor = new Devart.SytaTor.UI.Editors.CustomLookUpEditor(group.GetValue<SyncBackupType>("BackupType"), SqlCompareSR.SchemaSynchronizationOption_BackupTypeValue))
                    {
                        // Same lookup setup as the isolation-level editor, built over the backup
                        // type enum.
                        Dictionary<SyncBackupType, string> dataSource = new Dictionary<SyncBackupType, string>();
                        foreach (SyncBackupType value in Enum.GetValues(typeof(SyncBackupType)))
                        {
                            dataSource.Add(value, value.GetStringValue());
                        }

                        editor.LookupProperties.ValueMember = "Key";
                        editor.LookupProperties.DisplayMember = "Value";
                        editor.LookupProperties.ShowHeader = false;
                        editor.LookupProperties.ShowFooter = false;
                        editor.LookupProperties.PopupFormMinSize = new System.Drawing.Size(100, 25);
                        editor.LookupProperties.PopupSizeable = false;
                        editor.LookupProperties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
                        editor.LookupProperties.DataSource = dataSource;

                        editor.LookupProperties.DropDownRows = dataSource.Count;

                        if (editor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
                        {
                            // Choosing a backup type also switches AddBackupType on.
                            group.SetValue("AddBackupType", true);
                            group.SetValue("BackupType", (SyncBackupType)editor.Result);
                            return true;
                        }
                    }

                    break;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified option is enabled.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <returns>True if the option is enabled; otherwise false.</returns>
        public bool IsEnabled(object context, IOptionGroup group, string name)
        {
            // The provider must be non-null here. isCopyingAssemblies is true only for a SQL
            // Server database provider with ExecuteSql as the synchronize type; in that mode the
            // backup, error-handling and assembly-file options and the transaction toggles listed
            // below are disabled.
            IMetadataProvider provider = GetMetadataProvider(context);
            bool isCopyingAssemblies = provider.Type.Equals(StorageTypes.SqlServerDb) && group.GetValue<SynchronizeType>("SynchronizeType").Equals(SynchronizeType.ExecuteSql);

            switch (name)
            {
                case "BackupDatabase":
                    if (isCopyingAssemblies)
                        return false;

                    // Otherwise enabled only if the server reports backup support.
                    return provider.ServerInformation.IsPropertySupported("SupportsBackupDatabase");
                case "NeedCompressBackup":
                    // The dependent backup options read BackupDatabase through this class's
                    // GetValue, so they follow its effective value: under the ExecuteSql rule it
                    // reads false and they stay disabled even if the stored flag is true. The cast
                    // requires BackupDatabase to hold a bool.
                    if (provider.ServerInformation.IsPropertySupported("SupportsBackupCompress"))
                        return (bool)GetValue(context, group, "BackupDatabase");

                    return false;
                case "AddBackupType":
                    if (provider.ServerInformation.IsPropertySupported("SupportsBackupDatabase"))
                        return (bool)GetValue(context, group, "BackupDatabase");

                    return false;
                case "AddingErrorHandling":
                    if (isCopyingAssemblies)
                        return false;

                    // Error handling can be set only when the script does not run as a single
                    // transaction; SetValue queues this option for refresh whenever
                    // ExecuteAsSingleTransaction changes.
                    return !(bool)group.GetValue("ExecuteAsSingleTransaction");
                case "SynchronizeAsmViaFiles":
                    if (isCopyingAssemblies)
                        return false;

                    return provider.ServerInformation.IsPropertySupported("Assembly");
                case "BackupPathName":
                    // The backup path cannot be edited for an Azure database provider.
                    return !(provider.Type == StorageTypes.SqlAzureDb);
                case "CreateBackupFolder":
                    if (!isCopyingAssemblies && provider.ServerInformation.IsPropertySupported("SupportsBackupDatabase"))
                        return (bool)GetValue(context, group, "BackupDatabase");
                    return false;
                case "UseSchemaTransfer":
                    // Uses both providers from the context, not only the one chosen by direction.
                    var sync = ((SqlSchemaSynchronization)context);
                    return SqlCompareUtils.CanTransferTable(sync.SourceProvider, sync.TargetProvider);
                case "AffectedFileReadOnly":
                    return provider.Type.Equals(StorageTypes.SqlServerDb);
                case "IncludeUseDatabase":
                    return (SynchronizeType)group.GetValue("SynchronizeType") != SynchronizeType.ExecuteSql;
                case "BackupExtension":
                    if (provider.ServerInformation.IsPropertySupported("SupportsBackupDatabase"))
                        return (bool)GetValue(context, group, "BackupDatabase");

                    return false;
                case "AddTransactionIsolationLevel":
                    // Needs single-transaction execution and a synchronize type other than
                    // ExecuteSql.
                    if (!(bool)group.GetValue("ExecuteAsSingleTransaction"))
                        return false;

                    return (SynchronizeType)group.GetValue("SynchronizeType") != SynchronizeType.ExecuteSql;

                case "ExecuteAsSingleTransaction":
                case "CheckObjectExistence":
                case "DisableDdlTriggers":
                case "DeployDatabaseInSingleUserMode":
                case "RefreshViews":
                case "VerifyTableData":
                    // These six are plain toggles, disabled only by the ExecuteSql rule.
                    return !isCopyingAssemblies;
                case "CommentDdlForKeysCertificates":
                    // Disabled on SQL Server databases, where GetValue always reports it as true.
                    return !provider.Type.Equals(StorageTypes.SqlServerDb);

            }

            // Options not listed are enabled.
            return true;
        }

        /// <summary>
        /// Determines whether the specified option is shown: every option is.
        /// </summary>
        public bool IsVisible(object context, IOptionGroup group, string name)
        {
            return true;
        }

        /// <summary>
        /// Called by QuickAccess framework when some option value changes before a new value is actually assigned to option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The option group.</param>
        /// <param name="name">The option name.</param>
        /// <param name="newValue">New value assigned to the option.</param>
        /// <param name="optionsToRefresh">The list of names of options which values should be refreshed. 
        /// You can use it to add options related to the current option
        /// to make sure their values are also refreshed.</param>
        /// <returns>True if the value is accepted; otherwise false.</returns>
        public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, System.Collections.Generic.IList<string> optionsToRefresh)
        {
            // The new value is cast to bool before the name is checked, so every option routed
            // through this method must carry a bool; any other value throws InvalidCastException.
            var value = (bool)newValue;
            switch (name)
            {
                case "BackupDatabase":
                    // Turning backup on restores the dependents' defaults, while turning it off
                    // clears all four to false; BackupExtension is changed only on the off path.
                    if (value)
                    {
                        group.SetValue("CreateBackupFolder", group.GetDefaultValue("CreateBackupFolder"));
                        group.SetValue("NeedCompressBackup", group.GetDefaultValue("NeedCompressBackup"));
                        group.SetValue("AddBackupType", group.GetDefaultValue("AddBackupType"));
                    }
                    else
                    {
                        group.SetValue("CreateBackupFolder", value);
                        group.SetValue("NeedCompressBackup", value);
                        group.SetValue("BackupExtension", value);
                        group.SetValue("AddBackupType", value);
                    }

                    break;
                case "DropCreateOnly":
                    // DropCreateOnly and UseCreateOrAlter exclude each other: setting it clears
                    // UseCreateOrAlter, and clearing it restores that option's default.
                    if (value)
                    {
                        group.SetValue("UseCreateOrAlter", !value);
                    }
                    else
                    {
                        group.SetValue("UseCreateOrAlter", group.GetDefaultValue("UseCreateOrAlter"));
                    }

                    break;
            }
            // Every change is accepted.
            return true;
        }

        /// <summary>
        /// Gets default value for the options.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <returns>The default value.</returns>
        public object GetDefaultValue(object context, IOptionGroup group, string name)
        {
            // For these three the current value is returned as the default, so a reset to defaults
            // keeps the chosen synchronize type and file names.
            if (name == "SynchronizeType" || name == "SynchronizationEditorFileName" || name == "SynchronizationFileName")
                return group.GetValue(name);

            return group.GetDefaultValue(name);
        }

        /// <summary>
        /// Gets options value for the specified option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <returns>Option value.</returns>
        public object GetValue(object context, IOptionGroup group, string name)
        {
            // Unlike IsEnabled, this tolerates a null provider: the ExecuteSql rule is then off
            // and the server checks are skipped, so stored values pass through.
            bool isCopyingAssemblies = false;
            IMetadataProvider provider = GetMetadataProvider(context);
            if (provider != null && provider.Type.Equals(StorageTypes.SqlServerDb))
                isCopyingAssemblies = group.GetValue<SynchronizeType>("SynchronizeType").Equals(SynchronizeType.ExecuteSql);

            IServerInformation serverInformation = provider != null ? provider.ServerInformation : null;

            switch (name)
            {
                // Under the ExecuteSql rule these read false whatever is stored; the stored value
                // itself is left untouched.
                case "BackupDatabase":
                case "AddBackupType":
                case "CreateBackupFolder":
                case "BackupExtension":
                case "ExecuteAsSingleTransaction":
                case "CheckObjectExistence":
                case "DisableDdlTriggers":
                case "DeployDatabaseInSingleUserMode":
                case "RefreshViews":
                case "VerifyTableData":
                case "AddingErrorHandling":
                    if (isCopyingAssemblies)
                    {
                        return false;
                    }

                    break;
                case "NeedCompressBackup":
                    // Also false when the server cannot compress backups.
                    if (isCopyingAssemblies || (serverInformation != null && !provider.ServerInformation.IsPropertySupported("SupportsBackupCompress")))
                        return false;

                    break;
                case "SynchronizeAsmViaFiles":
                    // Also false when the server version number is below 9000000 or the server
                    // reports IsSqlAzure; that property must hold a bool.
                    if (isCopyingAssemblies || serverInformation != null && (serverInformation.ServerVersionNumber < 9000000 || (bool)serverInformation.GetProperty("IsSqlAzure")))
                        return false;

                    break;
                case "UseSchemaTransfer":
                    var sync = ((SqlSchemaSynchronization)context);
                    // False whenever a table cannot be transferred between the two providers.
                    if (!SqlCompareUtils.CanTransferTable(sync.SourceProvider, sync.TargetProvider))
                        return false;

                    return group.GetValue(name);
                case "CommentDdlForKeysCertificates":
                    // On a SQL Server database this always reads true: a stored false is
                    // overridden and a stored true passes through.
                    if (provider != null && provider.Type.Equals(StorageTypes.SqlServerDb) && !group.GetValue<bool>(name))
                        return true;
                    break;
            }

            return group.GetValue(name);
        }

        /// <summary>
        /// Sets value for the option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="optionsToRefresh">Option list to refresh.</param>
        /// <returns>True.</returns>
        public bool SetValue(object context, IOptionGroup group, string name, object value, System.Collections.Generic.IList<string> optionsToRefresh)
        {
            // Dependents are queued for refresh before the value is stored, so optionsToRefresh
            // must be non-null for BackupDatabase and ExecuteAsSingleTransaction. Always returns
            // true.
            if (name == "BackupDatabase")
            {
                optionsToRefresh.Add("CreateBackupFolder");
                optionsToRefresh.Add("NeedCompressBackup");
                optionsToRefresh.Add("BackupExtension");
                optionsToRefresh.Add("AddBackupType");
            }

            if (name == "ExecuteAsSingleTransaction")
            {
                optionsToRefresh.Add("AddingErrorHandling");
                optionsToRefresh.Add("AddTransactionIsolationLevel");
            }

            group.SetValue(name, value);

            return true;
        }

        /// <summary>
        /// Gets description for the specified option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <returns>Option description.</returns>
        public string GetDescription(object context, IOptionGroup group, string name)
        {
            // No option has a description.
            return null;
        }

        /// <summary>
        /// Gets localized display name of the specified option.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="group">The group.</param>
        /// <param name="name">The name.</param>
        /// <returns>Localized display name.</returns>
        public string GetName(object context, IOptionGroup group, string name)
        {
            // Names come from GetDisplayText, so only the five special-editor options get a name,
            // and asking for the BackupDatabase name can write a default BackupPathName.
            return GetDisplayText(context, group, name);
        }

        private static IMetadataProvider GetMetadataProvider(object context)
        {
            // The direct cast throws InvalidCastException for any other context type. Returns
            // TargetProvider when SourceToTargetDirection is true, otherwise SourceProvider.
            var sync = ((SqlSchemaSynchronization)context);
            return sync.SourceToTargetDirection ? sync.TargetProvider : sync.SourceProvider;
        }
    }
}
