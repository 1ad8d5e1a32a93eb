/*
 * Sets up source-control comparison options for SQL Server. Schema and data comparison options are
 * taken from the comparison service's own container, the schema options are reset, and then a
 * fixed group of values is overridden on both. SetDefaults repeats the same overrides after the
 * base reset.
 */
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SourceControl;
using Devart.Shell;

namespace SqlServerSourceControl
{
	internal class SqlSourceControlOptions : SourceControlOptionsBase
	{
		public SqlSourceControlOptions(IIocContainer container)
		{
			base.SchemaComparisonOptions = container.Resolve<IComparisonService>().Container.Resolve<ISchemaComparisonOptions>();
			base.DataComparisonOptions = container.Resolve<IComparisonService>().Container.Resolve<IDataComparisonOptions>();
			// Only the schema options are reset here; the data options keep their resolved values
			// except for the keys set below.
			base.SchemaComparisonOptions.SetDefaults();
			this.ApplySourceControlDefaults();
		}

		public override void SetDefaults()
		{
			base.SetDefaults();
			// Must follow base.SetDefaults, or the base reset would overwrite these values.
			this.ApplySourceControlDefaults();
		}

		private void ApplySourceControlDefaults()
		{
			// SynchronizeType is set to the enum's default, which is its zero value.
			base.SchemaComparisonOptions.SetValue("SynchronizeType", default(SynchronizeType));
			base.SchemaComparisonOptions.SetValue("IgnorePermissions", false);
			base.SchemaComparisonOptions.SetValue("IgnoreComments", false);
			base.SchemaComparisonOptions.SetValue("QuoteObjectNames", true);
			base.SchemaComparisonOptions.SetValue("BackupDatabase", false);
			base.SchemaComparisonOptions.SetValue("UseCreateOrAlter", false);
			base.SchemaComparisonOptions.SetValue("IgnoreSignatures", true);
			base.SchemaComparisonOptions.SetValue("IgnoreTemporalHistoryTable", false);
			base.SchemaComparisonOptions.ScriptsFolderStructureOptions.SetDefaults();
			base.DataComparisonOptions.SetValue("BackupDatabase", false);
			base.DataComparisonOptions.SetValue("DisableForeignKeys", true);
			base.DataComparisonOptions.SetValue("DisableDmlTriggers", true);
			base.DataComparisonOptions.SetValue("RestoreForeignKeyAsIs", true);
			base.DataComparisonOptions.SetValue("CompareClrTypesAsBinary", true);
			base.DataComparisonOptions.SetValue("IgnoreTemporalTableSysColumns", true);
			base.DataComparisonOptions.SetValue("IgnoreTimestampColumns", true);
		}
	}
}
