using Devart.SytaTor.Compare;
// Not in the build yet (its classes are left out, see the csproj): using Wizards;
using Devart.SytaTor.Controls;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Compare.UI.DataComparison;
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
				// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<MappedDataObjectsViewControl, DataObjectsViewControl>();
				comparisonContainer.Register<ComparisonCmdEditorBuilder, ComparisonCmdEditorBuilder>();
				// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<ScriptsFolderCmdEditorBuilderImpl, ScriptsFolderCmdEditorBuilder>();
				// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<ScriptsFolderCmdEditorModelImpl, ScriptsFolderCmdEditorModel>();
				comparisonContainer.Register<SnapshotCmdEditorBuilderImpl, SnapshotCmdEditorBuilder>();
				comparisonContainer.Register<SnapshotCmdEditorModelImpl, SnapshotCmdEditorModel>();

				if (ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
				{
					comparisonContainer.Register<SqlScriptsFolderDestinationControl, ScriptsFolderDestinationControl>();
					// The source control destination control is registered only when the scripts
					// folder feature is available.
					comparisonContainer.Register<SqlSourceControlDestinationControl, SourceControlDestinationControl>();
					// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<ScriptsFolderStructureOptionsForm, ScriptsFolderStructureOptionsForm>();
				}

				if (ServiceManager.Features.IsAvailable("ComparerBackup"))
				{
					comparisonContainer.Register<BackupDestinationControlImpl, IBackupDestinationControl>();
				}

				// The export form and its view model are needed when either the snapshot feature
				// or the scripts folder feature is available.
				if (ServiceManager.Features.IsAvailable("SchemaComparerSnapshot") ||
					ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
				{
					comparisonContainer.Register<DataSourceExportForm, IDataSourceExportForm>();
					comparisonContainer.Register<SqlDataExportViewModel, DataSourceExportViewModel>();
				}
			}

			if (hasDataComparer)
			{
				if (hasDataComparerUI)
				{
					comparisonContainer.Register<SqlDataComparisonWizard, IDataComparisonWizard>();
					comparisonContainer.Register<CustomDataSyncWizard, DatabaseSynchronizationWizard<DataComparisonObject>>();
					comparisonContainer.Register<CustomDataComparisonController, DataComparisonWizardController>();
					comparisonContainer.Register<Compare.Cache.DataSerializer, Compare.Cache.IDataSerializer>();
					comparisonContainer.Register<SqlDataMappingPageController, DataComparisonMappingPageController>();
					comparisonContainer.Register<ConflictCompareControllerImpl, ConflictCompareController>();
					// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<CompareController, CompareController>();
					// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<SqlCustomColumnMappingForm, DataComparisonCustomColumnMappingForm>();
					comparisonContainer.Register<MappingOwnersForm, MappingOwnersForm>();
					// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<FilterForm, FilterForm>();

					// One control type is registered under both the generic and the specific base
					// type, so either lookup resolves it.
					comparisonContainer.Register<SqlDataComparisonControl, ComparisonControl<DataComparisonObject>>();
                    comparisonContainer.Register<SqlDataComparisonControl, DataComparisonControl>();
                }

                // Option group controllers are registered even without the UI, using fixed names
                // that other code looks up.
                comparisonContainer.Register<SqlDataComparisonOptionGroupController, Shell.IOptionGroupController>("DataComparisonOptionGroupController");
                comparisonContainer.Register<SqlDataSynchronizationOptionGroupController, Shell.IOptionGroupController>("DataSynchronizationOptionGroupController");

				// Left out (the type exists nowhere and no job needs it): comparisonContainer.Register<CustomQueryEditControl, CustomQueryEditControl>();
			}

			if (hasDataComparerUI || hasSchemaComparerUI)
			{
				// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<CustomQueriesMappingForm, CustomQueriesMappingForm>();
				// Comparison destination form for SQL Server, shared by both the data and the
				// schema UI.
				// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<global::Wizards.SqlDatabaseComparisonDestinationForm, DatabaseComparisonDestinationForm>();
			}

			if (hasSchemaComparer)
			{
				if (hasSchemaComparerUI)
				{
					// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<ColumnCompatibilityMappingForm, SchemaComparisonCustomColumnMappingForm>();
					// The wizard is registered under both the interface and its base class.
					comparisonContainer.Register<SqlSchemaComparisonWizard, ISchemaComparisonWizard>();
					comparisonContainer.Register<SqlSchemaComparisonWizard, SchemaComparisonWizard>();
					comparisonContainer.Register<SqlSchemaComparisonWizardController, SchemaComparisonWizardController>();
					comparisonContainer.Register<SqlSynchronizationWizard, SchemaSynchronizationWizard>();
					// Not in the build yet (the class is left out, see the csproj): comparisonContainer.Register<CustomMappingPageController, SchemaComparisonTableMappingPageController>();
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
