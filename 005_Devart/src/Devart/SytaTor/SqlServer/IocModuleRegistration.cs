using Devart.SytaTor.Compare;
//PENDING using Wizards;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor;
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell;
using Devart.Shell.Common;
using App.SqlCompare;

namespace Devart.SytaTor.SqlServer
{
	[IocRegistration]
	public class IocModuleRegistration : IIocModuleRegistration
	{
		/// <summary>
		/// Registrations depend on feature flags; a UI flag only counts when its base comparer
		/// feature is also available.
		/// </summary>
		public void Register(IIocContainerBuilder parent)
		{
			bool hasSchemaComparer = ServiceManager.Features.IsAvailable("SchemaComparer");
			bool hasSchemaComparerUI = hasSchemaComparer && ServiceManager.Features.IsAvailable("SchemaComparerUI");
			bool hasDataComparer = ServiceManager.Features.IsAvailable("DataComparer");
			bool hasDataComparerUI = hasDataComparer && ServiceManager.Features.IsAvailable("DataComparerUI");

			// All comparison types go into a child container keyed by the
			// SqlServerComparisonService GUID.
			var comparisonContainer = parent.CreateContainer(typeof(SqlServerComparisonService).GUID);

			#region specified FactoryViewModel
			comparisonContainer.Register<DataComparerDocumentFactory, IDocumentFactory>("DataCompare");
			comparisonContainer.Register<SchemaComparerDocumentFactory, IDocumentFactory>("SchemaCompare");

			if (hasDataComparer || hasSchemaComparer)
			{
				//PENDING comparisonContainer.Register<MappedDataObjectsViewControl, DataObjectsViewControl>();
				//PENDING comparisonContainer.Register<ComparisonCmdEditorBuilder, ComparisonCmdEditorBuilder>();
				//PENDING comparisonContainer.Register<ScriptsFolderCmdEditorBuilderImpl, ScriptsFolderCmdEditorBuilder>();
				//PENDING comparisonContainer.Register<ScriptsFolderCmdEditorModelImpl, ScriptsFolderCmdEditorModel>();
				comparisonContainer.Register<SnapshotCmdEditorBuilderImpl, SnapshotCmdEditorBuilder>();
				comparisonContainer.Register<SnapshotCmdEditorModelImpl, SnapshotCmdEditorModel>();

				if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
				{
					//PENDING comparisonContainer.Register<SqlScriptsFolderDestinationControl, ScriptsFolderDestinationControl>();
					// The source control destination control is registered only when the scripts
					// folder feature is available.
					//PENDING comparisonContainer.Register<SqlSourceControlDestinationControl, SourceControlDestinationControl>();
					// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<ScriptsFolderStructureOptionsForm, ScriptsFolderStructureOptionsForm>();
				}

				if (ServiceManager.Features.IsAvailable("ComparerBackup"))
				{
					//PENDING comparisonContainer.Register<BackupDestinationControlImpl, IBackupDestinationControl>();
				}

				// The export form and its view model are needed when either the snapshot feature
				// or the scripts folder feature is available.
				if (ServiceManager.Features.IsAvailable("SchemaComparerSnapshot") ||
					ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
				{
					//PENDING comparisonContainer.Register<DataSourceExportForm, IDataSourceExportForm>();
					//PENDING comparisonContainer.Register<SqlDataExportViewModel, DataSourceExportViewModel>();
				}
			}

			if (hasDataComparer)
			{
				if (hasDataComparerUI)
				{
					//PENDING comparisonContainer.Register<SqlDataComparisonWizard, IDataComparisonWizard>();
					//PENDING comparisonContainer.Register<CustomDataSyncWizard, DatabaseSynchronizationWizard<DataComparisonObject>>();
					//PENDING comparisonContainer.Register<CustomDataComparisonController, DataComparisonWizardController>();
					//PENDING comparisonContainer.Register<SqlDataMappingPageController, DataComparisonMappingPageController>();
					//PENDING comparisonContainer.Register<ConflictCompareControllerImpl, ConflictCompareController>();
					// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<CompareController, CompareController>();
					//PENDING comparisonContainer.Register<SqlCustomColumnMappingForm, DataComparisonCustomColumnMappingForm>();
					// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<MappingOwnersForm, MappingOwnersForm>();
					// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<FilterForm, FilterForm>();

					// One control type is registered under both the generic and the specific base
					// type, so either lookup resolves it.
					//PENDING comparisonContainer.Register<SqlDataComparisonControl, ComparisonControl<DataComparisonObject>>();
                    //PENDING comparisonContainer.Register<SqlDataComparisonControl, DataComparisonControl>();
                }

                // Option group controllers are registered even without the UI, using fixed names
                // that other code looks up.
                comparisonContainer.Register<SqlDataComparisonOptionGroupController, Shell.IOptionGroupController>("DataComparisonOptionGroupController");
                comparisonContainer.Register<SqlDataSynchronizationOptionGroupController, Shell.IOptionGroupController>("DataSynchronizationOptionGroupController");

				// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<CustomQueryEditControl, CustomQueryEditControl>();
			}

			if (hasDataComparerUI || hasSchemaComparerUI)
			{
				// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<CustomQueriesMappingForm, CustomQueriesMappingForm>();
				// Comparison destination form for SQL Server, shared by both the data and the
				// schema UI.
				//PENDING comparisonContainer.Register<global::Wizards.SqlDatabaseComparisonDestinationForm, DatabaseComparisonDestinationForm>();
			}

			if (hasSchemaComparer)
			{
				if (hasSchemaComparerUI)
				{
					//PENDING comparisonContainer.Register<ColumnCompatibilityMappingForm, SchemaComparisonCustomColumnMappingForm>();
					// The wizard is registered under both the interface and its base class.
					comparisonContainer.Register<SqlSchemaComparisonWizard, ISchemaComparisonWizard>();
					comparisonContainer.Register<SqlSchemaComparisonWizard, SchemaComparisonWizard>();
					comparisonContainer.Register<SqlSchemaComparisonWizardController, SchemaComparisonWizardController>();
					comparisonContainer.Register<SqlSynchronizationWizard, SchemaSynchronizationWizard>();
					//PENDING comparisonContainer.Register<CustomMappingPageController, SchemaComparisonTableMappingPageController>();
					comparisonContainer.Register<SqlSchemaCompareControl, ComparisonControl<SchemaComparisonObject>>();
					comparisonContainer.Register<SqlSchemaCompareControl, SchemaComparisonControl>();
				}

				comparisonContainer.Register<SqlSchemaComparisonOptionGroupController, Shell.IOptionGroupController>("SchemaComparisonOptionGroupController");
				comparisonContainer.Register<SqlSchemaSynchronizationOptionGroupController, Shell.IOptionGroupController>("SchemaSynchronizationOptionGroupController");
				comparisonContainer.Register<SqlSchemaComparisonSettingsStorage, SchemaComparisonSettingsStorage>();
			}
			#endregion
		}
	}
}
