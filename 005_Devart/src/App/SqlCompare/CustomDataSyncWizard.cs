/*
 * Customizes the data synchronization wizard for SQL Server. Page validation adjusts backup and
 * file-storage options to match what the server supports. Finishing with direct execution asks the
 * user for confirmation first. The settings can also be exported through a command-line editor.
 * Both validation helpers change Options in place and read server capabilities through
 * ConnectionSupport.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.SytaTor.UI;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.Shell;
using Devart.Shell.Integration;
using Wizard = Devart.Shell.Wizards.Wizard;

namespace App.SqlCompare
{
	internal class CustomDataSyncWizard : DataSynchronizationWizard
	{
		public CustomDataSyncWizard(IIocContainer container)
			: base(container)
		{
		}

		protected override string WizardCaption
		{
			get
			{
				return CompareSR.DataSynchronizationWizardCaption;
			}
		}

		protected override bool AllowSaveToCommandLine
		{
			get
			{
				// Saving to the command line is offered only when the DataComparerCommandLine
				// feature is available.
				return ServiceManager.Features.IsAvailable("DataComparerCommandLine");
			}
		}

		protected override System.Type OutputPage
		{
			get
			{
				return typeof(DataSyncOutputPage);
			}
		}

		protected override System.Type OptionsPage
		{
			get
			{
				return typeof(DataSyncOptionsPage);
			}
		}

		protected override bool IsPageValid(string pageId)
		{
			// This check comes first, so while ImmediateExecution is set every page reports
			// invalid and no option adjustment runs.
			if (ImmediateExecution)
			{
				return false;
			}

			if (pageId == "PageDatabaseSynchronizationOptions")
			{
				// ValidateBackupOptions runs first for its side effects on the backup options.
				// Base validation runs only if it returns false.
				return ValidateBackupOptions() || base.IsPageValid(pageId);
			}

			if (pageId == "PageDatabaseSynchronizationOutput")
			{
				return ValidateBackupOptions();
			}

			if (pageId == "PageDataSynchronizationOptions")
			{
				// The data options page is validated only by the folder check, with no base
				// validation.
				return ValidateFileStorageFolder();
			}

			var pageValid = base.IsPageValid(pageId);
			if (!pageValid)
			{
				return false;
			}

			return true;
		}

		protected override bool IsWizardValid()
		{
			var options = Options as DataSynchronizationOptionGroup;
			// Confirmation is asked only for direct execution, and the message names the target
			// provider. Declining returns false before base validation runs.
			if (options != null && options.SynchronizeType == SynchronizeType.Execute)
			{
				string message = string.Format(CultureInfo.InvariantCulture, CompareSR.DataSynchronizationWizardConfirmation, databaseSynchronization.TargetProvider.Name);
				if (!ServiceManager.Messages.AskQuestion(Window, message))
				{
					return false;
				}
			}

			return base.IsWizardValid();
		}

		public override void SaveAsCommandLine()
		{
			// A freshly resolved synchronization is initialized with the current comparison
			// result, options and providers. Its options give the defaults passed to the editor
			// below.
			IDataSynchronization synchronization = Container.Resolve<IDataSynchronization>();
			((DataSynchronization)synchronization).Initialize(((DataSynchronization)databaseSynchronization).ComparisonResult, databaseSynchronization.Options, databaseSynchronization.SourceProvider, databaseSynchronization.TargetProvider);
			synchronization.DocumentBaseName = databaseSynchronization.DocumentBaseName;

			var formatter = Container.Resolve<ComparisonReportFormatHelper>();
			formatter.Initialize(ComparisonType.SchemaSynchronization);

			SynchronizeType synchronizeType = Options.GetValue<SynchronizeType>("SynchronizeType");
			string syncFileName = Options.GetValue<string>("SynchronizationFileName");

			// The default options, and the comparison file path, are filled in only when the
			// wizard was opened from a saved document. The sync file is included only when the
			// type is not Execute.
			var param = new CompareCommandLineParameters()
			{
				ComparisonType = ComparisonType.SchemaSynchronization,
				DefaultComparisonOptions = FromSavedDocument ? ((ComparisonOptionsContainer)synchronization.Options).ComparisonOptions : null,
				DefaultSynchronizationOptions = FromSavedDocument ? ((ComparisonOptionsContainer)synchronization.Options).SynchronizationOptions : null,
				ComparisonOptions = ((ComparisonOptionsContainer)Options).ComparisonOptions,
				SynchronizationOptions = ((ComparisonOptionsContainer)Options).SynchronizationOptions,
				SyncFile = synchronizeType != SynchronizeType.Execute ? syncFileName : null,
				SynchronizeType = synchronizeType,
				CompFile = FromSavedDocument ? SavedDocumentFilePath : null,
				ReportOptionGroup = formatter.OptionGroup,
				SourceProvider = databaseSynchronization.SourceProvider,
				TargetProvider = databaseSynchronization.TargetProvider,
			};

			CmdSettingsEditorForm cmdEditor = new CmdSettingsEditorForm(Container, 1831, UISR.DataComparison);
			ComparisonCmdEditorBuilder cmdBuilder = new ComparisonCmdEditorBuilder(Container, param);
			cmdEditor.Initialize(cmdBuilder);

			cmdEditor.SetHelpKeyword(DbHelpKeywords.DataComparisonCommandLine);
			cmdEditor.ShowDialog();
		}

		private bool ValidateBackupOptions()
		{
			// The side receiving changes depends on direction: the target provider when syncing
			// source to target, otherwise the source provider.
			var synchronizationTarget = databaseSynchronization.SourceToTargetDirection ? databaseSynchronization.TargetProvider : databaseSynchronization.SourceProvider;
			// XML file and data backup targets skip every backup check and leave the backup
			// options unchanged.
			if (synchronizationTarget.Type == StorageTypes.XMLFile || synchronizationTarget.Type == StorageTypes.DataBackup)
			{
				return true;
			}

			if (!ConnectionSupport.ServerInformation.IsPropertySupported("SupportsBackupDatabase"))
			{
				// If the server cannot back up the database, backup is turned off and the
				// remaining backup checks are skipped.
				Options.SetValue("BackupDatabase", false);
				return true;
			}

			if (!ConnectionSupport.ServerInformation.IsPropertySupported("SupportsBackupCompress"))
			{
				Options.SetValue("NeedCompressBackup", false);
			}

			if (string.IsNullOrEmpty(Options.GetValue<string>("BackupPathName")))
			{
				// An empty backup path is filled from the server. A LocalDB instance gives its
				// instance default data path. Any other instance gives the BackupDirectory value
				// read from the registry through xp_instance_regread.
				Options.SetValue("BackupPathName", QueryHelper.ExecuteScalar(ConnectionSupport, @"DECLARE @dir nvarchar(4000) IF 1=isnull(cast(SERVERPROPERTY('IsLocalDB') as bit), 0)SELECT @dir=cast(SERVERPROPERTY('instancedefaultdatapath') as nvarchar(512))ELSE EXEC master.dbo.xp_instance_regread 'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer', 'BackupDirectory', @dir output, 'no_output' SELECT @dir", null) as string);
			}

			if (string.IsNullOrEmpty(Options.GetValue<string>("BackupPathName")))
			{
				// If the server also returns no folder, backup is turned off instead of running
				// without a path.
				Options.SetValue("BackupDatabase", false);
			}

			// Always returns true. Problems are handled by changing options, never by blocking the
			// page.
			return true;
		}

		private bool ValidateFileStorageFolder()
		{
			var options = Options as DataSynchronizationOptionGroup;
			// On Azure SQL, synchronizing through files is always turned off, so the folder checks
			// below never run there.
			if (options != null && (bool)ConnectionSupport.ServerInformation.GetProperty("IsSqlAzure"))
			{
				options.SynchronizeViaFiles = false;
			}

			// If options is not a DataSynchronizationOptionGroup, the method returns true without
			// checking anything.
			if (options != null && options.SynchronizeViaFiles && !(bool)ConnectionSupport.ServerInformation.GetProperty("IsSqlAzure"))
			{
				if (string.IsNullOrEmpty(options.FileStoragePath))
				{
					ServiceManager.Messages.ShowError(ServiceManager.MainWindow, DbErrorsRes.DataSynchronizationWizard_EmptyDirectory);
					return false;
				}

				try
				{
				if (!Directory.Exists(options.FileStoragePath))
				{
					// A missing folder is created only if the user agrees; declining keeps the
					// wizard on the page. If creating the folder fails with an IO or access error,
					// the catch below handles it.
					if (!ServiceManager.Messages.AskQuestion(null, string.Format(CultureInfo.CurrentCulture, CompareSR.BlobsFolderNotExist, options.FileStoragePath)))
					{
						return false;
					}
					else
					{
                        Directory.CreateDirectory(options.FileStoragePath);
					}
				}

                // Creating and deleting a uniquely named empty file checks that the folder is
                // writable; an access error shows an error and returns false.
                string tempFileName = Path.Combine(options.FileStoragePath, Guid.NewGuid().ToString("N"));
				File.Create(tempFileName).Close();
				File.Delete(tempFileName);
				}
				catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
				{
					// The exception text is shown as is, and the page stays invalid.
					ServiceManager.Messages.ShowError(ServiceManager.MainWindow, ex.Message);
					return false;
				}
			}
			return true;
		}
	}
}
