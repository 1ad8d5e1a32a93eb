/*
 * SQL Server destination form for comparisons that names the provider, widens the storage kinds a
 * source or target may use, and turns a chosen destination into a metadata provider.
 * CreateMetadataProvider reads the destination's properties to build a snapshot, database, backup,
 * scripts folder or source control provider, and it hands any other kind to the base form.
 * UpdateMetadataProvider runs after the base update and copies provider state back into the
 * destination, so a later CreateMetadataProvider call can rebuild the same provider from it.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Controls;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.UI;

namespace Wizards
{
    public class SqlDatabaseComparisonDestinationForm : DatabaseComparisonDestinationForm
    {
        public SqlDatabaseComparisonDestinationForm(IIocContainer container,
            ComparisonType comparisonType, bool isForCommandLine) : base(container, comparisonType, isForCommandLine)
        {
        }

        #region DatabaseComparisonDestinationForm overrides

        protected override Guid ProviderId
        {
            get
            {
                // Uses the Guid of the provider at index 0 of the database provider service.
                return ServiceManager.GetService<IDatabaseProviderService>()[0].Guid;
            }
        }

        protected override StorageTypes SupportedTypes
        {
            get
            {
                // Flags are OR-ed onto the base set. For example, a synchronization run for the
                // command line with only ComparerScriptsFolder on adds DatabaseWithSchemaOnly and
                // ScriptsFolder, but not Backup or SourceControl.
                StorageTypes result = base.SupportedTypes;
                if (ComparisonType == ComparisonType.DatabaseSynchronization)
                {
                    result |= StorageTypes.DatabaseWithSchemaOnly;
                }
                if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
                {
                    result |= StorageTypes.ScriptsFolder;
                }
                if (ServiceManager.Features.IsAvailable("ComparerBackup"))
                {
                    result |= StorageTypes.Backup;
                }
                // Source control is offered only when a version control service is registered in
                // the shell container and the form is not building command line settings.
                if (((IIocContainerBuilder)ServiceManager.Container).IsRegistered<Devart.SytaTor.VersionControl.IVersionControlService>() && !IsForCommandLine)
                {
                    result |= StorageTypes.SourceControl;
                }
                return result;
            }
        }

        protected override bool IsProjectsSupported
        {
            get
            {
                return false;
            }
        }

        protected override Devart.SytaTor.IMetadataProvider CreateMetadataProvider(IDestination destination)
        {
            try
            {
                switch (destination.Type)
                {
                    case StorageTypes.DatabaseWithSchemaOnly:
                        return new SqlSnapshotMetadataProvider(Container, (string)destination.GetProperty(DestinationProperty.SnapshotPath));
                    case StorageTypes.Database:
                        IDataConnectionSupport connection = (IDataConnectionSupport)destination.GetProperty(DestinationProperty.Connection);
                        return new SqlDatabaseMetadataProvider((string)destination.GetProperty(DestinationProperty.Database), connection);
                    // Backups resolve their connection from the SQL provider's container. If no
                    // backup connection support is registered there, break leads to the base
                    // form's provider.
                    case StorageTypes.Backup:
                        var shellContainer = ServiceManager.GetContainer(Constants.SqlProviderId);
                        if (((IIocContainerBuilder)shellContainer).IsRegistered<ISqlBackupConnectionSupport>())
                        {
                            // The built connection model is passed to Resolve to create the backup
                            // connection.
                            var requiredField = shellContainer.Resolve<IConnectionModelBuilder>().Build();
                            var backupConnection = shellContainer.Resolve<ISqlBackupConnectionSupport>(requiredField);
                            var backupSet = destination.GetProperty(DestinationProperty.BackupSet);
                            var backupFiles = destination.GetProperty(DestinationProperty.BackupFiles) as System.Collections.Generic.ICollection<string>;
                            // Connection info is set only when both the file list and the backup
                            // set are present, and a BackupFiles value that is not a string
                            // collection counts as absent.
                            if (backupFiles != null && backupSet != null)
                            {
                                backupConnection.SetConnectionInfo(backupFiles, backupSet);
                            }

                            // The database name comes from the backup connection, and the
                            // DataSource property is passed on as stored.
                            var backupProvider = new SqlDatabaseMetadataProvider(backupConnection.Database, backupConnection,
                                destination.GetProperty(DestinationProperty.DataSource));
                            return backupProvider;
                        }
                        break;
                    case StorageTypes.ScriptsFolder:
                        // Compatibility, ServerVersion, Collation and SchemaName must all be set,
                        // since each one is read with ToString.
                        var scriptsFolder = new SqlScriptsFolderMetadataProvider(Container,
                            destination.GetProperty(DestinationProperty.Compatibility).ToString(),
                            destination.GetProperty(DestinationProperty.ServerVersion).ToString(),
                            destination.GetProperty(DestinationProperty.Collation).ToString());
                        scriptsFolder.SchemaName = destination.GetProperty(DestinationProperty.SchemaName).ToString();
                        return scriptsFolder;
                    case StorageTypes.SourceControl:
                        var sourceControlMetadataProvider = new SqlSourceControlMetadataProvider(Container);

                        // The casts require RepositoryInfo to be an IRepositoryInfo and the other
                        // three properties to be strings or null.
                        sourceControlMetadataProvider.RepositoryInfo = (Devart.SytaTor.VersionControl.IRepositoryInfo)destination.GetProperty(DestinationProperty.RepositoryInfo);
                        sourceControlMetadataProvider.RevisionId = (string)destination.GetProperty(DestinationProperty.RevisionId);
                        sourceControlMetadataProvider.ServerVersion = (string)destination.GetProperty(DestinationProperty.ServerVersion);
                        sourceControlMetadataProvider.Collation = (string)destination.GetProperty(DestinationProperty.Collation);

                        return sourceControlMetadataProvider;
                }
                return base.CreateMetadataProvider(destination);
            }
            catch (Devart.SytaTor.Snapshot.InvalidSnapshotException ex)
            {
                // An invalid snapshot is rethrown as a MessageException with the same message and
                // the original as its inner exception, while other exceptions pass through
                // unchanged.
                throw new MessageException(ex.Message, ex);
            }
        }

        protected override void UpdateMetadataProvider(StorageTypes type, IDestination destination, Devart.SytaTor.IMetadataProvider provider)
        {
            base.UpdateMetadataProvider(type, destination, provider);
            if (type == StorageTypes.DatabaseWithSchemaOnly)
            {
                // The cast assumes the provider came from CreateMetadataProvider for this storage
                // type.
                destination.SetProperty(DestinationProperty.SnapshotPath, ((SqlSnapshotMetadataProvider)provider).SnapshotPath);
            }
            else if (type == StorageTypes.Backup)
            {
                // Backup providers are read back as a SqlDatabaseMetadataProvider holding
                // ISqlBackupConnectionSupport, matching how CreateMetadataProvider builds them,
                // and the files, data source and set stored here are what it reads again.
                var sqlProvider = provider as SqlDatabaseMetadataProvider;
                var sqlBackupConnectionSupport = sqlProvider.ConnectionSupport as ISqlBackupConnectionSupport;
                destination.SetProperty(DestinationProperty.BackupFiles, sqlBackupConnectionSupport.BackupFiles);
                destination.SetProperty(DestinationProperty.DataSource, sqlProvider.DataSource);
                destination.SetProperty(DestinationProperty.BackupSet, sqlBackupConnectionSupport.BackupSet);
                destination.SetProperty(DestinationProperty.SnapshotType, -1);
            }
            else
            {
                // Scripts folder and source control providers are both read as
                // ScriptFolderMetadataProvider, so the cast requires that type, and only the
                // server version and collation are saved back.
                if (type == StorageTypes.ScriptsFolder ||
                    type == StorageTypes.SourceControl)
                {
                    destination.SetProperty(DestinationProperty.ServerVersion, ((ScriptFolderMetadataProvider)provider).ServerVersion);
                    destination.SetProperty(DestinationProperty.Collation, ((ScriptFolderMetadataProvider)provider).Collation);
                }
            }
        }
        #endregion
    }
}
