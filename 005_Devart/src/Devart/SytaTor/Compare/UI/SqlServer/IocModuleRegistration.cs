using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Compare.UI.DataComparison.Controllers;
using Devart.SytaTor.Compare.UI.SqlServer.Wizards;
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;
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

            container.Register<SqlDataObjectsViewControl, DataObjectsViewControl>();

            // Registration for CommandLineSettingsEditor
            container.Register<DataComparisonCmdEditorBuilder, ComparisonCmdEditorBuilder>(nameof(ComparisonType.DataCompare));
            // The data and schema editor builders share one service type and differ only by the
            // ComparisonType name, which callers must pass to resolve the right one.
            container.Register<SchemaComparisonCmdEditorBuilder, ComparisonCmdEditorBuilder>(nameof(ComparisonType.SchemaCompare));
            container.Register<SqlScriptsFolderCmdEditorBuilder, ScriptsFolderCmdEditorBuilder>();
            container.Register<SqlScriptsFolderCmdEditorModel, ScriptsFolderCmdEditorModel>();
            container.Register<SqlSnapshotCmdEditorBuilder, SnapshotCmdEditorBuilder>();
            container.Register<SqlSnapshotCmdEditorModel, SnapshotCmdEditorModel>();

            container.Register<SqlScriptsFolderDestinationControl, ScriptsFolderDestinationControl>();
            container.Register<SqlServerSourceControlDestinationControl, SourceControlDestinationControl>();
            container.Register<ScriptsFolderStructureOptionsForm, ScriptsFolderStructureOptionsForm>();

            // Registration for DataComparison objects
            container.Register<DataSourceExportForm, IDataSourceExportForm>();
            container.Register<SqlDataSourceExportViewModel, DataSourceExportViewModel>();

            container.Register<SqlDataComparisonWizard, IDataComparisonWizard>();
            container.Register<SqlDataSynchronizationWizard, DatabaseSynchronizationWizard<DataComparisonObject>>();
            container.Register<SqlDataComparisonWizardController, DataComparisonWizardController>();
            container.Register<SqlDataComparisonMappingPageController, DataComparisonMappingPageController>();

            container.Register<SqlConflictCompareController, ConflictCompareController>();
            container.Register<SqlCompareController, CompareController>();

            container.Register<SqlDatabaseComparisonDestinationForm, DatabaseComparisonDestinationForm>();
            container.Register<SqlCustomColumnMappingForm, DataComparisonCustomColumnMappingForm>();

            container.Register<MappingOwnersForm, MappingOwnersForm>();
            container.Register<FilterForm, FilterForm>();

            container.Register<SqlDataComparisonControl, ComparisonControl<DataComparisonObject>>();
            // One control type is registered under both the generic base and the data-specific
            // type, so either request yields a SqlDataComparisonControl.
            container.Register<SqlDataComparisonControl, DataComparisonControl>();

            // The option group controllers are told apart only by these string names; a caller
            // asking under a different name will not get them.
            container.Register<SqlDataComparisonOptionGroupController, IOptionGroupController>("DataComparisonOptionGroupController");
            container.Register<SqlDataSynchronizationOptionGroupController, IOptionGroupController>("DataSynchronizationOptionGroupController");

            container.Register<CustomQueryEditControl, CustomQueryEditControl>();
            container.Register<CustomQueriesMappingForm, CustomQueriesMappingForm>();

            // Registration for SchemaComparison objects
            container.Register<SqlSchemaComparisonCustomColumnMappingForm, SchemaComparisonCustomColumnMappingForm>();

            container.Register<SqlSchemaComparisonWizard, ISchemaComparisonWizard>();
            // The schema wizard is reachable both through the interface and the base class.
            container.Register<SqlSchemaComparisonWizard, SchemaComparisonWizard>();
            container.Register<SqlSchemaComparisonWizardController, SchemaComparisonWizardController>();

            container.Register<SqlSchemaSynchronizationWizard, SchemaSynchronizationWizard>();

            container.Register<SqlSchemaComparisonTableMappingPageController, SchemaComparisonTableMappingPageController>();

            container.Register<SqlSchemaComparisonControl, ComparisonControl<SchemaComparisonObject>>();
            container.Register<SqlSchemaComparisonControl, SchemaComparisonControl>();

            container.Register<SqlSchemaComparisonOptionGroupController, IOptionGroupController>("SchemaComparisonOptionGroupController");
            container.Register<SqlSchemaSynchronizationOptionGroupController, IOptionGroupController>("SchemaSynchronizationOptionGroupController");

            container.Register<SqlSchemaComparisonSettingsStorage, SchemaComparisonSettingsStorage>();

            // Registration for result grid
            container.Register<CompareGridValueFormatter, CompareGridValueFormatter>();
        }
    }
}
