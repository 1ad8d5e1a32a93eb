/*
 * Names the help topics of the Schema and Data Compare windows, wizard pages, option pages and
 * command line as string constants, one per topic, each equal to its identifier.
 */
namespace Devart.SytaTor.Utils
{
	/// <summary>
	/// The help topics of the Schema and Data Compare windows, wizard pages and option pages.
	/// </summary>
	public static class DbHelpKeywords
	{
		/// <summary>
		/// These are const, so their values are compiled into every assembly that uses them. A
		/// changed value takes effect there only after that assembly is rebuilt.
		/// </summary>
		public const string DataComparisonCommandLine = "DataComparisonCommandLine";
		public const string DataComparisonConnectionsPage = "DataComparisonConnectionsPage";
		public const string DataComparisonMappingPage = "DataComparisonMappingPage";
		public const string DataComparisonOptionsPage = "DataComparisonOptionsPage";
		public const string OptionsDataComparisonSync = "OptionsDataComparisonSync";
		public const string OptionsSchemaComparison = "OptionsSchemaComparison";
		public const string OptionsSchemaComparisonSync = "OptionsSchemaComparisonSync";
		public const string SchemaComparisonColumnMappingForm = "SchemaComparisonColumnMappingForm";
		public const string SchemaComparisonMappingPage = "SchemaComparisonMappingPage";
		public const string SchemaComparisonOptionsPage = "SchemaComparisonOptionsPage";
		public const string SchemaComparisonSourceTargetPage = "SchemaComparisonSourceTargetPage";
		public const string SchemaComparisonTableMappingPage = "SchemaComparisonTableMappingPage";
	}
}
