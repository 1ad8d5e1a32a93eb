/*
 * The connections page of the SQL data comparison wizard turns each source or target destination
 * control into a metadata provider, and also copies a provider's settings back into a control.
 * Feature flags decide whether backup files and script folders are offered on top of the base
 * storage types. SaveState runs after the base save. It flags XML mapping generation when the user
 * changed the mapping, then copies server version and collation from the matching destination
 * control into any script folder provider and saves that provider. The Reverse property on a
 * destination swaps which control is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Data;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.UI;
using Devart.Shell;
using Devart.Shell.Common;
using App.SqlCompare;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SqlDataComparisonConnectionsPage : DataComparisonConnectionsPage
	{
		public SqlDataComparisonConnectionsPage(IWizard wizard)
			: base(wizard)
		{
		}

		protected override StorageTypes SupportedTypes
		{
			get
			{
				StorageTypes result = base.SupportedTypes;
				// Each available feature adds its storage flag to the base set, for example
				// BackupFile only when "ComparerBackup" is available.
				if (ServiceManager.Features.IsAvailable("ComparerBackup"))
					result |= StorageTypes.BackupFile;
				if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
					result |= StorageTypes.ScriptFolder;

				return result;
			}
		}

		protected override void LoadStateInternal(bool reload)
		{
			base.LoadStateInternal(reload);
			// Cleared after loading so that only later user edits count as a mapping change in
			// SaveState.
			this.SourceTargetControl.MappingChanged = false;
		}

		public override void SaveState()
		{
			base.SaveState();
			// A changed mapping adds GenerateXmlMappings to the pending operations and tells the
			// comparison its direction changed.
			if (this.SourceTargetControl.MappingChanged)
			{
				((DataComparisonWizard)Wizard).Controller.CompareOperations |= CompareOperationType.GenerateXmlMappings;
				((SqlDataComparison)this.dataComparison).OnDirectionChanged();
			}

			ScriptFolderMetadataProvider sourceProvider = ((DatabaseComparison<DataComparisonObject>)this.dataComparison).SourceProvider as
				ScriptFolderMetadataProvider;
			if (sourceProvider != null)
			{
				IDestination sourceDestination = this.SourceTargetControl.SourceDestination;
				// When the source control supports Reverse and it is true, version and collation
				// are read from the target control instead.
				if (((IBindablePropertyProvider<DestinationProperty>)sourceDestination).IsPropertySupported(DestinationProperty.Reverse) &&
				    (bool)((IBindablePropertyProvider<DestinationProperty>)sourceDestination).GetProperty(DestinationProperty.Reverse))
				{
					sourceDestination = this.SourceTargetControl.TargetDestination;
				}

				// ServerVersion is converted with ToString, so a null value throws, while
				// Collation is cast and may be null.
				sourceProvider.ServerVersion = ((IBindablePropertyProvider<DestinationProperty>)sourceDestination).GetProperty(DestinationProperty.ServerVersion).ToString();
				sourceProvider.Collation = (string)((IBindablePropertyProvider<DestinationProperty>)sourceDestination).GetProperty(DestinationProperty.Collation);
				// Source control providers and invalid providers are updated in memory but not
				// saved.
				if (sourceProvider.Type != StorageTypes.SourceControlLevel10 && sourceProvider.IsValid)
					sourceProvider.Save();
			}

			// The same variable is reused for the target side, where Reverse makes the page read
			// the source control instead.
			sourceProvider = ((DatabaseComparison<DataComparisonObject>)this.dataComparison).TargetProvider as ScriptFolderMetadataProvider;
			if (sourceProvider != null)
			{
				IDestination targetDestination = this.SourceTargetControl.TargetDestination;
				if (((IBindablePropertyProvider<DestinationProperty>)targetDestination).IsPropertySupported(DestinationProperty.Reverse) &&
				    (bool)((IBindablePropertyProvider<DestinationProperty>)targetDestination).GetProperty(DestinationProperty.Reverse))
				{
					targetDestination = this.SourceTargetControl.SourceDestination;
				}

				sourceProvider.ServerVersion = ((IBindablePropertyProvider<DestinationProperty>)targetDestination).GetProperty(DestinationProperty.ServerVersion).ToString();
				sourceProvider.Collation = (string)((IBindablePropertyProvider<DestinationProperty>)targetDestination).GetProperty(DestinationProperty.Collation);
				if (sourceProvider.Type != StorageTypes.SourceControlLevel10 && sourceProvider.IsValid)
					sourceProvider.Save();
			}
		}

		protected override IMetadataProvider CreateMetadataProvider(IDestination destination)
		{
			Tracer.WriteInfoLine("ConnectionsPage: Create metadata provider, type = {0}", destination.Type);
			// Providers are built against the SQL provider's container, taken from its comparison
			// service.
			IIocContainer container =
				ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IComparisonService>().Container;
			if (destination.Type == StorageTypes.SqlDatabase)
			{
				IDataConnectionSupport connection = (IDataConnectionSupport)((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.Connection);
				// A live database is described by the database name and the connection object held
				// by the destination.
				return new SqlDatabaseMetadataProvider((string)((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.Database), connection);
			}

			// A backup destination yields null when backup connection support is not registered or
			// no file names are set.
			if (destination.Type == StorageTypes.BackupFile)
			{
				if (container.IsRegistered<Devart.SytaTor.SqlServer.ISqlBackupConnectionSupport>())
				{
					ICollection<string> backupFiles = (ICollection<string>)((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.BackupFileNames);
					if (backupFiles.Count > 0)
					{
						IConnectionModelBuilder connectionModelBuilder = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IConnectionModelBuilder>();
						object backupSet = ((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.BackupSet);
						// The connection model gets only the first file name, while
						// SetConnectionInfo gets the whole list; for files "a.bak" and "b.bak" the
						// builder sees "a.bak" and the connection sees both.
						connectionModelBuilder.SetParameter("BackupFileName", backupFiles.FirstOrDefault());
						connectionModelBuilder.SetParameter("BackupSet", backupSet);
						
						Devart.SytaTor.SqlServer.ISqlBackupConnectionSupport backupCs = container.Resolve<Devart.SytaTor.SqlServer.ISqlBackupConnectionSupport>(connectionModelBuilder.Build());
						backupCs.SetConnectionInfo(backupFiles, backupSet);
						return new SqlDatabaseMetadataProvider(backupCs.Database, backupCs,
							((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.DataSource));
					}
				}

				return null;
			}

			if (destination.Type == StorageTypes.ScriptFolder)
			{
				// FolderPath may be null, but ServerVersion and Collation are converted with
				// ToString and throw NullReferenceException when missing.
				SqlScriptsFolderMetadataProvider provider = new SqlScriptsFolderMetadataProvider(container,
					((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.FolderPath)?.ToString(),
					((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.ServerVersion).ToString(),
					((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.Collation).ToString());
				provider.SchemaName = ((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.Schema)?.ToString();
				return provider;
			}
			
			if (destination.Type == StorageTypes.SourceControlLevel10)
			{
				// The source control provider takes repository, revision, version and collation
				// straight from the destination with casts.
				SqlSourceControlMetadataProvider provider = new SqlSourceControlMetadataProvider(container);
				provider.RepositoryInfo = (VersionControl.IRepositoryInfo)((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.RepositoryInfo);
				provider.RevisionId = (string)((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.RevisionId);
				provider.ServerVersion = (string)((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.ServerVersion);
				provider.Collation = (string)((IBindablePropertyProvider<DestinationProperty>)destination).GetProperty(DestinationProperty.Collation);
				return provider;
			}

			// Any other storage type is handled by the base page.
			return base.CreateMetadataProvider(destination);
		}

		protected override SourceTargetControl CreateSourceTargetControl()
		{
			DataComparisonWizard dataComparisonWizard = (DataComparisonWizard)Wizard;
			// The control offers the same storage types as SupportedTypes, and connection editing
			// follows the wizard controller's setting.
			return new SourceTargetControl(this.SupportedTypes, dataComparisonWizard.Container, dataComparisonWizard.Controller.AllowEditConnections, false);
		}

		protected override void UpdateMetadataProvider(IDestination destination, IMetadataProvider provider)
		{
			// This is the reverse of CreateMetadataProvider: provider state is written back into
			// the destination control.
			if (provider.Type == StorageTypes.BackupFile)
			{
				SqlDatabaseMetadataProvider sqlProvider = provider as SqlDatabaseMetadataProvider;
				Devart.SytaTor.SqlServer.ISqlBackupConnectionSupport backupCs = sqlProvider.ConnectionSupport as Devart.SytaTor.SqlServer.ISqlBackupConnectionSupport;
				BackupDestinationControlImpl sqlDestination = destination as BackupDestinationControlImpl;
				// Backup settings are written only when the destination is a
				// BackupDestinationControlImpl; otherwise nothing changes.
				if (sqlDestination != null)
				{
					try
					{
						// The finally block ends the batch update even if a SetProperty call
						// throws, and the backup set is stored in both BackupSet and
						// BackupSetBackStore.
						sqlDestination.BeginUpdate();
						sqlDestination.SetProperty(DestinationProperty.BackupFileNames, backupCs.BackupFiles);
						sqlDestination.SetProperty(DestinationProperty.DataSource, sqlProvider.DataSource);
						sqlDestination.SetProperty(DestinationProperty.BackupSet, backupCs.BackupSet);
						sqlDestination.SetProperty(DestinationProperty.BackupSetBackStore, backupCs.BackupSet);
					}
					finally
					{
						sqlDestination.EndUpdate();
					}
				}
			}
			else if (provider.Type == StorageTypes.ScriptFolder)
			{
				// Script folders write back their path, server version and collation.
				destination.SetProperty(DestinationProperty.FolderPath, ((ScriptFolderMetadataProvider)provider).FolderPath);
				destination.SetProperty(DestinationProperty.ServerVersion, ((ScriptFolderMetadataProvider)provider).ServerVersion);
				destination.SetProperty(DestinationProperty.Collation, ((ScriptFolderMetadataProvider)provider).Collation);
			}
			else if (provider.Type == StorageTypes.SourceControlLevel10)
			{
				// For source control only the server version and collation are written back.
				destination.SetProperty(DestinationProperty.ServerVersion, ((ScriptFolderMetadataProvider)provider).ServerVersion);
				destination.SetProperty(DestinationProperty.Collation, (string)((ScriptFolderMetadataProvider)provider).Collation);
			}
			else
			{
				base.UpdateMetadataProvider(destination, provider);
			}
		}
	}
}
