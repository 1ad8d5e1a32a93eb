/*
 * Customizes the SQL Server data synchronization wizard. It decides per page whether the user may
 * proceed, fits the backup settings to what the connected server supports, and checks the folder
 * used for file-based synchronization. Before a direct synchronization it also asks the user to
 * confirm. Page checks read the shared Options group and the databaseSynchronization state.
 * Several of them write back into Options, so backup and file-storage values can change while a
 * page is being validated.
 */
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.Shell;
using System;
using System.Globalization;
using System.IO;

namespace MgNG
{
    internal class SqlServerDataSynchronizationWizard : DataSynchronizationWizard
    {
        public SqlServerDataSynchronizationWizard(IIocContainer container) : base(container)
        {
        }
        protected override string WizardCaption => CompareSR.DataSynchronizationWizardCaption;
        /// <summary>
        /// Saving the settings as a command line is offered only when the DataComparerCommandLine
        /// feature is available.
        /// </summary>
        protected override bool AllowSaveToCommandLine => ServiceManager.Features.IsAvailable("DataComparerCommandLine");
        protected override Type OutputPage => typeof(App.SqlCompare.DataSyncOutputPage);
        protected override Type OptionsPage => typeof(App.SqlCompare.DataSyncOptionsPage);

        protected override bool IsPageValid(string pageKey)
        {
            // While the wizard is executing immediately, no page counts as valid.
            if (ImmediateExecution)
                return false;

            if (pageKey == "PageDatabaseSynchronizationOptions")
            {
                // ValidateBackupOptions returns true on every path. It is called here to bring the
                // backup options in line with the server before they are used.
                return ValidateBackupOptions() || base.IsPageValid(pageKey);
            }

            if (pageKey == "PageDatabaseSynchronizationOutput")
            {
                return ValidateBackupOptions() && base.IsPageValid(pageKey);
            }

            if (pageKey == "PageDataSynchronizationOptions")
            {
                // The data synchronization options page is judged only by the file storage check,
                // without the base validation.
                return ValidateFileStorage();
            }

            if (!base.IsPageValid(pageKey))
                return false;

            return true;
        }

        protected override bool IsWizardValid()
        {
            if (Options is Devart.SytaTor.Compare.Data.Synchronization.DataSynchronizationOptionGroup options)
            {
                // Only a direct Synchronize run asks for confirmation naming the target provider.
                // Declining stops the wizard before the base validation runs.
                if (options.SynchronizeType == SynchronizeType.Synchronize)
                {
                    string message = string.Format(CultureInfo.InvariantCulture, CompareSR.DataSynchronizationWizardConfirmation,
                        databaseSynchronization.TargetProvider.Name);
                    if (!ServiceManager.Messages.AskQuestion(Window, message))
                        return false;
                }
            }


            return base.IsWizardValid();
        }

        private bool ValidateBackupOptions()
        {
            // The database whose backup matters is the one being changed: the target when syncing
            // source to target, otherwise the source.
            var database = databaseSynchronization.SourceToTargetDirection ? databaseSynchronization.TargetProvider : databaseSynchronization.SourceProvider;
            // Azure and LocalDB databases skip all backup adjustments.
            if (database.Type == StorageTypes.Azure || database.Type == StorageTypes.SqlServerLocalDB)
                return true;

            if (!ConnectionSupport.ServerInformation.IsPropertySupported("SupportsBackupDatabase"))
            {
                Options.SetValue("BackupDatabase", false);
                return true;
            }

            if (!ConnectionSupport.ServerInformation.IsPropertySupported("SupportsBackupCompress"))
                Options.SetValue("NeedCompressBackup", false);

            // An empty backup path is filled from the server. For LocalDB it uses the instance
            // default data path, and otherwise the BackupDirectory value read from the instance
            // registry.
            if (string.IsNullOrEmpty((string)Options.GetValue("BackupPathName")))
                Options.SetValue("BackupPathName", QueryHelper.ExecuteScalar(ConnectionSupport, @"DECLARE @dir nvarchar(4000) IF 1=isnull(cast(SERVERPROPERTY('IsLocalDB') as bit), 0)SELECT @dir=cast(SERVERPROPERTY('instancedefaultdatapath') as nvarchar(512))ELSE EXEC master.dbo.xp_instance_regread 'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer', 'BackupDirectory', @dir output, 'no_output' SELECT @dir", null) as string);

            // If the server gave no directory either, backup is turned off rather than failing the
            // page.
            if (string.IsNullOrEmpty((string)Options.GetValue("BackupPathName")))
                Options.SetValue("BackupDatabase", false);

            return true;
        }
        private bool ValidateFileStorage()
        {
            if (Options is Devart.SytaTor.Compare.Data.Synchronization.DataSynchronizationOptionGroup options)
            {
                // File-based synchronization is forced off when the connection is to Azure SQL.
                if ((bool)ConnectionSupport.ServerInformation.GetProperty("IsSqlAzure"))
                    options.SynchronizeViaFiles = false;

                if (options.SynchronizeViaFiles)
                {
                    // An empty storage path is an error, and a missing folder is created only
                    // after the user agrees.
                    if (string.IsNullOrEmpty(options.FileStoragePath))
                    {
                        ServiceManager.Messages.ShowError(ServiceManager.MainWindow, DbErrorsRes.DataSynchronizationWizard_EmptyDirectory);
                        return false;
                    }

                    try
                    {
                    if (!Directory.Exists(options.FileStoragePath))
                    {
                        if (!ServiceManager.Messages.AskQuestion(null, string.Format(CultureInfo.CurrentCulture, CompareSR.BlobsFolderNotExist, options.FileStoragePath)))
                            return false;

                        Directory.CreateDirectory(options.FileStoragePath);
                    }

                    // Creating and deleting a uniquely named empty file checks that the folder is
                    // writable; a failure here shows an error and returns false.
                    var blobFile = Path.Combine(options.FileStoragePath, Guid.NewGuid().ToString("N"));
                    File.Create(blobFile).Close();
                    File.Delete(blobFile);
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        // Only IO and access errors are caught and shown here; other exceptions
                        // propagate to the caller.
                        ServiceManager.Messages.ShowError(ServiceManager.MainWindow, ex.Message);
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
