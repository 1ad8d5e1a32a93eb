/*
 * Adapts the shared comparison destination form to SQL Server by choosing which storage kinds the
 * user may pick and supplying the matching chooser control. It also turns a chosen destination
 * into a metadata provider. CreateMetadataProvider reads destination properties to build a
 * provider for each storage type. UpdateMetadataProvider runs the reverse path, copying the
 * provider's state back into the destination properties. Storage kinds not handled here go to the
 * base form.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Compare.MetadataProviders;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Controls;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.VersionControl;
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.SqlServer.Wizards {
    public class SqlDatabaseComparisonDestinationForm : DatabaseComparisonDestinationForm {
        public SqlDatabaseComparisonDestinationForm(IIocContainer container, ComparisonType comparisonType, bool isForCommandLine)
            : base(container, comparisonType, isForCommandLine) {
        }

        /// <summary>
        /// Uses the first entry of the database provider service as the provider id.
        /// </summary>
        protected override Guid ProviderId => ServiceManager.GetService<IDatabaseProviderService>()[0].Guid;

        protected override StorageTypes SupportedTypes {
            get {
                // Starts from the base set and ORs in extra flags; for example, a schema compare
                // with only the scripts-folder feature available yields base | Snapshot | Folder.
                var types = base.SupportedTypes;
                if (ComparisonType == ComparisonType.SchemaCompare)
                    types |= StorageTypes.Snapshot;
                if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
                    types |= StorageTypes.Folder;
                if (ServiceManager.Features.IsAvailable("SqlServerCompareBackup"))
                    types |= StorageTypes.BackUp;
                // Version control is offered only when its service is registered and the form is
                // not building a command line.
                if (ServiceManager.Container.IsRegistered<IVersionControlService>() && !IsForCommandLine)
                    types |= StorageTypes.VersionControlSystem;
                return types;
            }
        }

        protected override bool IsProjectsSupported => false;

        /// <summary>
        /// Only data and schema comparison have a chooser control; any other comparison type
        /// reaches the throw below.
        /// </summary>
        protected override DestinationChooseControl CreateDestinationChooseControl() {
            switch (ComparisonType) {
                case ComparisonType.DataCompare:
                    return new SqlDataComparisonDestinationChooseControl(Container);
                case ComparisonType.SchemaCompare:
                    return new SqlSchemaComparisonDestinationChooseControl(Container);
            }
            throw new System.InvalidOperationException($"no control for ComparisonType.{ComparisonType}");
        }

        protected override IMetadataProvider CreateMetadataProvider(IDestination destination) {
            // An InvalidSnapshotException thrown anywhere in this block is rethrown as a
            // MessageException with the same text and the original as the inner exception.
            try {
                switch(destination.Type) {
                    case StorageTypes.Snapshot:
                        return new SqlSnapshotMetadataProvider(
                            Container,
                            (string)destination.GetProperty(DestinationProperty.SnapshotLocation));
                    case StorageTypes.Database:
                        // The connection comes from the destination; it is not created here.
                        var connection = (IDataConnectionSupport)destination.GetProperty(DestinationProperty.DatabaseConnection);
                        return new SqlDatabaseMetadataProvider((string)destination.GetProperty(DestinationProperty.Database), connection);
                    // Backup sources need the SQL provider container; when that container has no
                    // backup connection registration, the break leads to the base implementation.
                    case StorageTypes.BackUp:
                        var container = ServiceManager.GetContainer(Constants.SqlProviderId);
                        if(container.IsRegistered<ISqlBackupConnectionSupport>()) {
                            var modelBuilder = container.Resolve<IConnectionModelBuilder>();
                            // A fresh connection model is built and passed in to resolve the
                            // backup connection support.
                            var connectionSupport = container.Resolve<ISqlBackupConnectionSupport>(modelBuilder.Build());
                            var backupset = destination.GetProperty(DestinationProperty.BackupSet);
                            // Files and backup set are applied only when the files property is a
                            // string collection and a backup set is present; otherwise the
                            // connection keeps whatever it was resolved with.
                            if (destination.GetProperty(DestinationProperty.BackupFiles) is ICollection<string> files && backupset != null)
                                connectionSupport.SetConnectionInfo(files, backupset);
                            return new SqlDatabaseMetadataProvider(
                                (string)connectionSupport.Database,
                                connectionSupport,
                                destination.GetProperty(DestinationProperty.DatabaseName));
                        }
                        break;
                    // Every folder property is converted with ToString, so each one must be
                    // present on the destination.
                    case StorageTypes.Folder:
                        var dbProvider = new SqlScriptsFolderMetadataProvider(
                            Container,
                            destination.GetProperty(DestinationProperty.ScriptsFolder).ToString(),
                            destination.GetProperty(DestinationProperty.MsSqlServerVersion).ToString(),
                            destination.GetProperty(DestinationProperty.Collation).ToString()) {
                                SchemaName = destination.GetProperty(DestinationProperty.Schema).ToString()
                            };
                        return dbProvider;
                    case StorageTypes.VersionControlSystem:
                        var versionControlProvider = new SqlSourceControlMetadataProvider(Container) {
                            RepositoryInfo = (IRepositoryInfo)destination.GetProperty(DestinationProperty.SourceControlRepositoryInfo),
                            RevisionId = (string)destination.GetProperty(DestinationProperty.SourceControlRevisionId),
                            ServerVersion = (string)destination.GetProperty(DestinationProperty.MsSqlServerVersion),
                            Collation = (string)destination.GetProperty(DestinationProperty.Collation)
                        };
                        return versionControlProvider;
                }
                // Reached by other storage types and by a backup source when no backup connection
                // support is registered.
                return base.CreateMetadataProvider(destination);
            } catch (Snapshot.InvalidSnapshotException ex) {
                throw new MessageException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The base update runs first, and then type-specific state is written back. Each cast
        /// expects the provider kind that CreateMetadataProvider builds for the same type.
        /// </summary>
        protected override void UpdateMetadataProvider(StorageTypes type, IDestination destination, IMetadataProvider provider) {
            base.UpdateMetadataProvider(type, destination, provider);
            if (type == StorageTypes.Snapshot) {
                // Records the provider's current snapshot path in the destination.
                destination.SetProperty(DestinationProperty.SnapshotLocation, ((SqlSnapshotMetadataProvider)provider).SnapshotPath);
            } else if (type == StorageTypes.BackUp) {
                // For a backup, the files and backup set are read from the provider's connection,
                // and the database name from its DataSource. The backup set index is then set to
                // -1.
                var dbProvider = provider as SqlDatabaseMetadataProvider;
                var connection = dbProvider.ConnectionSupport as ISqlBackupConnectionSupport;
                destination.SetProperty(DestinationProperty.BackupFiles, connection.BackupFiles);
                destination.SetProperty(DestinationProperty.DatabaseName, dbProvider.DataSource);
                destination.SetProperty(DestinationProperty.BackupSet, connection.BackupSet);
                destination.SetProperty(DestinationProperty.BackupsetIndex, -1);
            }
            else if (type == StorageTypes.Folder || type == StorageTypes.VersionControlSystem) {
                // Scripts-folder and version-control providers are both read as
                // ScriptFolderMetadataProvider to store their server version and collation.
                destination.SetProperty(DestinationProperty.MsSqlServerVersion, ((ScriptFolderMetadataProvider)provider).ServerVersion);
                destination.SetProperty(DestinationProperty.Collation, ((ScriptFolderMetadataProvider)provider).Collation);
            }
        }
    }
}
