using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
// Not in the build yet (its classes are left out, see the csproj): using Devart.SytaTor.Compare.UI.DataComparison.Controllers;
// Not in the build yet (its classes are left out, see the csproj): using Devart.SytaTor.Compare.UI.SqlServer.Wizards;
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;
using Devart.SytaTor.Compare.UI.DataComparison;
using App.SqlCompare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Controls;
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.SqlServer {
    /// <summary>
    /// Picked up through the IocRegistration attribute; every registration goes into a child
    /// container keyed by the SQL Server comparison service GUID, not the parent.
    /// </summary>
    [IocRegistration]
    internal class IocModuleRegistration : IIocModuleRegistration {
        public void Register(IIocContainerBuilder parent) {
            // The key is the GUID of SqlServerComparisonService, so lookups for SQL Server
            // comparison resolve these types ahead of the shared ones.
            var container = parent.CreateContainer(typeof(SqlServerComparisonService).GUID);

            // Not in the build yet (the class is left out, see the csproj): container.Register<SqlDataObjectsViewControl, DataObjectsViewControl>();

            // Registration for CommandLineSettingsEditor
            container.Register<ComparisonCmdEditorBuilder, ComparisonCmdEditorBuilder>(nameof(ComparisonType.DataCompare));
            // The data and schema editor builders share one service type and differ only by the
            // ComparisonType name, which callers must pass to resolve the right one.
            container.Register<ComparisonCmdEditorBuilder, ComparisonCmdEditorBuilder>(nameof(ComparisonType.SchemaCompare));
            // Not in the build yet (the class is left out, see the csproj): container.Register<SqlScriptsFolderCmdEditorBuilder, ScriptsFolderCmdEditorBuilder>();
            // Not in the build yet (the class is left out, see the csproj): container.Register<SqlScriptsFolderCmdEditorModel, ScriptsFolderCmdEditorModel>();
            container.Register<SqlSnapshotCmdEditorBuilder, SnapshotCmdEditorBuilder>();
            container.Register<SqlSnapshotCmdEditorModel, SnapshotCmdEditorModel>();

            container.Register<App.SqlCompare.SqlScriptsFolderDestinationControl, ScriptsFolderDestinationControl>();
            container.Register<SqlSourceControlDestinationControl, SourceControlDestinationControl>();
            // Left out (the type exists nowhere and no job needs it): container.Register<ScriptsFolderStructureOptionsForm, ScriptsFolderStructureOptionsForm>();

            // Registration for DataComparison objects
            container.Register<DataSourceExportForm, IDataSourceExportForm>();
            container.Register<SqlDataExportViewModel, DataSourceExportViewModel>();

            container.Register<SqlDataComparisonWizard, IDataComparisonWizard>();
            container.Register<CustomDataSyncWizard, DatabaseSynchronizationWizard<DataComparisonObject>>();
            container.Register<CustomDataComparisonController, DataComparisonWizardController>();
            container.Register<SqlDataMappingPageController, DataComparisonMappingPageController>();

            container.Register<ConflictCompareControllerImpl, ConflictCompareController>();
            // Not in the build yet (the class is left out, see the csproj): container.Register<SqlCompareController, CompareController>();

            // Not in the build yet (the class is left out, see the csproj): container.Register<global::Wizards.SqlDatabaseComparisonDestinationForm, DatabaseComparisonDestinationForm>();
            // Not in the build yet (the class is left out, see the csproj): container.Register<SqlCustomColumnMappingForm, DataComparisonCustomColumnMappingForm>();

            container.Register<MappingOwnersForm, MappingOwnersForm>();
            // Left out (the type exists nowhere and no job needs it): container.Register<FilterForm, FilterForm>();

            container.Register<App.SqlCompare.SqlDataComparisonControl, ComparisonControl<DataComparisonObject>>();
            // One control type is registered under both the generic base and the data-specific
            // type, so either request yields a SqlDataComparisonControl.
            container.Register<App.SqlCompare.SqlDataComparisonControl, DataComparisonControl>();

            // The option group controllers are told apart only by these string names; a caller
            // asking under a different name will not get them.
            container.Register<SqlDataComparisonOptionGroupController, IOptionGroupController>("DataComparisonOptionGroupController");
            container.Register<SqlDataSynchronizationOptionGroupController, IOptionGroupController>("DataSynchronizationOptionGroupController");

            // Left out (the type exists nowhere and no job needs it): container.Register<CustomQueryEditControl, CustomQueryEditControl>();
            // Not in the build yet (the class is left out, see the csproj): container.Register<CustomQueriesMappingForm, CustomQueriesMappingForm>();

            // Registration for SchemaComparison objects
            // Not in the build yet (the class is left out, see the csproj): container.Register<ColumnCompatibilityMappingForm, SchemaComparisonCustomColumnMappingForm>();

            container.Register<App.SqlCompare.SqlSchemaComparisonWizard, ISchemaComparisonWizard>();
            // The schema wizard is reachable both through the interface and the base class.
            container.Register<App.SqlCompare.SqlSchemaComparisonWizard, SchemaComparisonWizard>();
            container.Register<SqlSchemaComparisonWizardController, SchemaComparisonWizardController>();

            container.Register<SqlSynchronizationWizard, SchemaSynchronizationWizard>();

            // Not in the build yet (the class is left out, see the csproj): container.Register<CustomMappingPageController, SchemaComparisonTableMappingPageController>();

            container.Register<SqlSchemaCompareControl, ComparisonControl<SchemaComparisonObject>>();
            container.Register<SqlSchemaCompareControl, SchemaComparisonControl>();

            container.Register<SqlSchemaComparisonOptionGroupController, IOptionGroupController>("SchemaComparisonOptionGroupController");
            container.Register<SqlSchemaSynchronizationOptionGroupController, IOptionGroupController>("SchemaSynchronizationOptionGroupController");

            container.Register<SqlSchemaComparisonSettingsStorage, SchemaComparisonSettingsStorage>();

            // Registration for result grid
            // Left out (the type exists nowhere and no job needs it): container.Register<CompareGridValueFormatter, CompareGridValueFormatter>();
        }
    }
}
