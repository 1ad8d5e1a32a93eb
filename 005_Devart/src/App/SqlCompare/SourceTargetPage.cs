/*
 * Wizard page where the user picks the source and target of a SQL schema comparison, and which
 * turns each chosen destination into a metadata provider. SupportedTypes adds snapshots to the
 * base storage kinds, plus script folders, backups and repositories when their features are
 * available. CreateMetadataProvider builds a provider that matches the destination's type.
 * UpdateMetadataProvider does the reverse, copying a provider's values back into a destination.
 * SaveState pushes server version and collation onto script-folder providers after the base save,
 * and LoadStateInternal cancels a schema describe that is still running before the base reload.
 */
using System;
using System.Windows.Forms;

using Devart.Shell;

using Devart.SytaTor;
using Devart.SytaTor.SqlServer;

using Devart.SytaTor.Controls;
using Devart.SytaTor.Wizards;

using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.UI;

namespace App.SqlCompare
{
	internal class SourceTargetPage : SchemaComparisonSourceTargetPage
	{
		/// <summary>
		/// Read by LoadStateInternal to reach the schema mapping; it is taken from the wizard in
		/// the constructor.
		/// </summary>
		private SqlSchemaComparison sqlComparison;
		private SqlSchemaComparisonWizard sqlWizard;

		public SourceTargetPage(IWizard wizard)
			: base(wizard)
		{
			// A direct cast, so this page can only be built for a SqlSchemaComparisonWizard; any
			// other wizard throws InvalidCastException here.
			this.sqlWizard = (SqlSchemaComparisonWizard)wizard;
			this.sqlComparison = this.sqlWizard.SchemaComparison as SqlSchemaComparison;
		}

		protected override SourceTargetControl CreateSourceTargetControl()
		{
			return new SqlSchemaComparisonSourceTargetControl(this.SupportedTypes, ((SchemaComparisonWizard)base.Wizard).Container);
		}

		protected override StorageTypes SupportedTypes
		{
			get
			{
				// Snapshot is always added; each other kind depends on its own feature flag. For
				// example, with only "ComparerBackup" available the result is base | Snapshot |
				// Backup.
				StorageTypes types = base.SupportedTypes | StorageTypes.Snapshot;

				if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
					types |= StorageTypes.ScriptFolder;
					
				if (ServiceManager.Features.IsAvailable("ComparerBackup"))
					types |=  StorageTypes.Backup;

				if (ServiceManager.Features.IsAvailable("VersionControl"))
					types |= StorageTypes.Repository;

				return types;
			}
		}

		/// <summary>
		/// Tells the base page that projects are not a supported source or target here.
		/// </summary>
		protected override bool IsProjectsSupported
		{
			get { return false; }
		}

		protected override IMetadataProvider CreateMetadataProvider(IDestination destination)
		{
			try
			{
				// Resolved for every destination type, although only the backup, script-folder and
				// repository branches use it.
				IIocContainer pluginContainer = ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId).Resolve<IComparisonService>().Container;
				if (destination.Type == StorageTypes.Snapshot)
				{
					return new SqlSnapshotMetadataProvider(this.sqlWizard.Container, (string)destination.GetProperty(DestinationProperty.SnapshotPath));
				}

				if (destination.Type == StorageTypes.Database)
				{
					IDataConnectionSupport connectionSupport = (IDataConnectionSupport)destination.GetProperty(DestinationProperty.ConnectionInfo);
					return new SqlDatabaseMetadataProvider((string)destination.GetProperty(DestinationProperty.Database), connectionSupport);
				}

				// A backup becomes a provider only if backup connection support is registered and
				// at least one file is chosen. Otherwise control falls through the later checks to
				// the base implementation.
				if (destination.Type == StorageTypes.Backup)
				{
					if (pluginContainer.IsRegistered<ISqlBackupConnectionSupport>())
					{
						System.Collections.Generic.ICollection<string> backupFiles = destination.GetProperty(DestinationProperty.BackupFiles) as System.Collections.Generic.ICollection<string>;
						object backupSet = destination.GetProperty(DestinationProperty.BackupSet);
						if (backupFiles.Count > 0)
						{
							IConnectionModelBuilder connectionModelBuilder = ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId).Resolve<IConnectionModelBuilder>();
							// The builder gets only the first backup file; the full list is handed
							// over afterwards through SetConnectionInfo.
							connectionModelBuilder.SetParameter("BackupFileName", System.Linq.Enumerable.FirstOrDefault(backupFiles));
							connectionModelBuilder.SetParameter("BackupSet", backupSet);

							ISqlBackupConnectionSupport connectionSupport = pluginContainer.Resolve<ISqlBackupConnectionSupport>(connectionModelBuilder.Build());

							connectionSupport.SetConnectionInfo(backupFiles, backupSet);
							return new SqlDatabaseMetadataProvider(connectionSupport.Database, connectionSupport,
								destination.GetProperty(DestinationProperty.DataSource));
						}
					}
				}
				
				if (destination.Type == StorageTypes.ScriptFolder)
				{
					SqlScriptsFolderMetadataProvider provider = new SqlScriptsFolderMetadataProvider(pluginContainer,
						destination.GetProperty(DestinationProperty.CommentsEncoding).ToString(),
						destination.GetProperty(DestinationProperty.ServerVersion).ToString(), 
						destination.GetProperty(DestinationProperty.Collation).ToString());
					provider.SchemaName = (string)destination.GetProperty(DestinationProperty.SchemaName);
					return provider;
				}

				if (destination.Type == StorageTypes.Repository)
				{
					SqlSourceControlMetadataProvider provider = new SqlSourceControlMetadataProvider(pluginContainer);
					provider.RepositoryInfo = (Devart.SytaTor.VersionControl.IRepositoryInfo)destination.GetProperty(DestinationProperty.RepositoryInfo);
					provider.RevisionId = (string)destination.GetProperty(DestinationProperty.RevisionId);
					provider.ServerVersion = (string)destination.GetProperty(DestinationProperty.ServerVersion);
					provider.Collation = (string)destination.GetProperty(DestinationProperty.Collation);
					return provider;
				}

				// Reached by storage kinds not handled above and by backups that fail the
				// registration or file-count checks.
				return base.CreateMetadataProvider(destination);
			}
			catch (Devart.SytaTor.Snapshot.InvalidSnapshotException ex)
			{
				// A snapshot that cannot be read is rethrown as a MessageException carrying the
				// same text, with the original as inner exception; every other exception passes
				// through unchanged.
				throw new MessageException(ex.Message, ex);
			}
		}

		public override void SaveState()
		{
			base.SaveState();

			// Read after base.SaveState, so the providers checked below are the ones the
			// comparison holds at this point.
			SchemaComparison comparison = ((SchemaComparisonWizard)base.Wizard).SchemaComparison;

			ScriptFolderMetadataProvider provider = comparison.SourceProvider as ScriptFolderMetadataProvider;
			if (provider != null)
			{
				IDestination destination = base.SourceTargetControl.SourceDestination;
				// When the source side is locked to the other side's metadata, its server version
				// and collation are taken from the target destination instead.
				if (destination.IsPropertySupported(DestinationProperty.UseLockedMetadataSource) && (bool)destination.GetProperty(DestinationProperty.UseLockedMetadataSource))
					destination = base.SourceTargetControl.TargetDestination;

				provider.ServerVersion = destination.GetProperty(DestinationProperty.ServerVersion).ToString();
				provider.Collation = (string)destination.GetProperty(DestinationProperty.Collation);
				// Repository providers get the new values but are not saved.
				if (provider.Type != StorageTypes.Repository)
					provider.Save();
			}

			provider = comparison.TargetProvider as ScriptFolderMetadataProvider;
			if (provider != null)
			{
				// Mirror of the source case: a locked target takes its values from the source
				// destination.
				IDestination destination = base.SourceTargetControl.TargetDestination;
				if (destination.IsPropertySupported(DestinationProperty.UseLockedMetadataSource) && (bool)destination.GetProperty(DestinationProperty.UseLockedMetadataSource))
					destination = base.SourceTargetControl.SourceDestination;

				provider.ServerVersion = destination.GetProperty(DestinationProperty.ServerVersion).ToString();
				provider.Collation = (string)destination.GetProperty(DestinationProperty.Collation);
				if (provider.Type != StorageTypes.Repository)
					provider.Save();
			}
		}

		protected override void UpdateMetadataProvider(StorageTypes type, IDestination destination, IMetadataProvider provider)
		{
			// Base values are copied first, then the type-specific properties below.
			base.UpdateMetadataProvider(type, destination, provider);

			if (type == StorageTypes.Snapshot)
			{
				// Cast without a check, so a snapshot destination must be paired with a
				// SqlSnapshotMetadataProvider.
				destination.SetProperty(DestinationProperty.SnapshotPath, ((SqlSnapshotMetadataProvider)provider).SnapshotPath);
			}
			else if (type == StorageTypes.Backup)
			{
				// For a backup, the provider's connection support must be backup support, since
				// its members are read without a null check.
				SqlDatabaseMetadataProvider sqlProvider = provider as SqlDatabaseMetadataProvider;
				ISqlBackupConnectionSupport backupSupport = sqlProvider.ConnectionSupport as ISqlBackupConnectionSupport;
				destination.SetProperty(DestinationProperty.BackupFiles, backupSupport.BackupFiles);
				destination.SetProperty(DestinationProperty.DataSource, sqlProvider.DataSource);
				destination.SetProperty(DestinationProperty.BackupSet, backupSupport.BackupSet);
				destination.SetProperty(DestinationProperty.BackupVersion, -1);
			}
			else if (type == StorageTypes.ScriptFolder || type == StorageTypes.Repository)
			{
				// Script-folder and repository destinations share this branch, so the cast
				// requires repository providers to be ScriptFolderMetadataProvider as well.
				ScriptFolderMetadataProvider scriptsMetadataProvider = (ScriptFolderMetadataProvider)provider;
				destination.SetProperty(DestinationProperty.ServerVersion, scriptsMetadataProvider.ServerVersion);
				destination.SetProperty(DestinationProperty.Collation, scriptsMetadataProvider.Collation);
			}
		}

		protected override void LoadStateInternal(bool saved)
		{
			// Cancels a describe still in progress, such as one the mapping page started, before
			// the base reloads the page.
			if (sqlComparison.SchemaMapping.DescribeInProgress)
				sqlComparison.Cancel();

			base.LoadStateInternal(saved);
		}
	}
}
