/*
 * Supplies the fixed English interface texts of the comparison and synchronization wizards, their
 * options and their tooltips. Each is a static read-only property that returns a string literal,
 * so every read yields the same text. Texts containing {0} are composite format strings with one
 * placeholder and need one argument when formatted; the others are shown as they stand.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the comparison tools, also used by other tools.
	/// </summary>
	public static class CompareSR
	{
		/// <summary>
		/// The {0} placeholder receives the backup location; formatting this text without an
		/// argument makes string.Format throw a FormatException.
		/// </summary>
		public static string DataSynchronizationOptions_BackupPath { get { return "Back up the target database to {0}"; } }

		/// <summary>
		/// The {0} placeholder receives the suffix itself;
		/// DataSynchronizationOption_BackupExtensionName below is the plain label for the same
		/// setting.
		/// </summary>
		public static string DataSynchronizationOption_BackupExtension { get { return "Append {0} to the backup file name"; } }

		public static string DataSynchronizationOption_BackupExtensionName { get { return "Backup file name suffix"; } }

		public static string DataComparisonOptionDesc_IgnoreComputedColumns { get { return "Computed columns are not compared."; } }

		/// <summary>
		/// The {0} placeholder receives a folder path.
		/// </summary>
		public static string DataSynchronizationOptions_SyncLobsViaFilesExpression { get { return "Synchronize large objects through files in {0}"; } }

		/// <summary>
		/// The angle brackets are literal text, not a format placeholder, so this string takes no
		/// argument.
		/// </summary>
		public static string IncludeUseDatabase { get { return "Include USE <database>"; } }

		/// <summary>
		/// The {0} placeholder receives the table name, as in ScriptDroppingIndexes below.
		/// </summary>
		public static string ScriptCreatingIndexes { get { return "Create keys of table {0}"; } }

		public static string ScriptDroppingIndexes { get { return "Drop keys of table {0}"; } }

		/// <summary>
		/// Uses the file dialog filter syntax, where descriptions and patterns alternate and are
		/// separated by |, so this string defines two filters: CSV files first, then all files.
		/// </summary>
		public static string FileFilterCSV { get { return "CSV files (*.csv)|*.csv|All files (*.*)|*.*"; } }
	

		public static string DataSourceExportForm_Snapshot_Text { get { return "Create Snapshot"; } }

		public static string ComparisonSourceTargetPageCaption { get { return "Source and Target"; } }

		public static string ComparisonSourceTargetPageDescription { get { return "Choose the source and the target of the comparison."; } }

		public static string SchemaComparisonOptionsPageCaption { get { return "Options"; } }

		public static string SchemaComparisonOptionsPageDescription { get { return "Choose how the objects are compared."; } }

		public static string SchemaComparisonMappingPageCaption { get { return "Schema Mapping"; } }

		public static string SchemaComparisonMappingPageDescription { get { return "Choose the target schema each source schema is compared with."; } }

		public static string SchemaComparisonTableMappingPageCaption { get { return "Table Mapping"; } }

		public static string SchemaComparisonTableMappingPageDescription { get { return "See which target table each source table is compared with."; } }

		public static string DataComparisonOptionsPage_Caption { get { return "Options"; } }

		public static string DataComparisonOptionsPage_Description { get { return "Choose how the rows are compared."; } }

		public static string DataComparisonMappingPage_Caption { get { return "Mapping"; } }

		public static string DataComparisonMappingPage_Description { get { return "Choose the tables whose rows are compared and the key they are paired by."; } }

		public static string DataSynchronizationWizardCaption { get { return "Data Synchronization Wizard"; } }

		/// <summary>
		/// Phrased as a yes/no question, with {0} receiving the database name.
		/// </summary>
		public static string DataSynchronizationWizardConfirmation { get { return "The changes will be made in the database {0} now. Continue?"; } }

		public static string BlobsFolderNotExist { get { return "The folder {0} does not exist. Create it?"; } }

		/// <summary>
		/// The tooltip prefixes end in a colon and a space so that a value can be appended
		/// directly, for example "Server: " followed by the server name.
		/// </summary>
		public static string TooltipProviderServer { get { return "Server: "; } }

		public static string TooltipProviderVersion { get { return "Version: "; } }

		public static string TooltipProviderDatabase { get { return "Database: "; } }

		public static string TooltipProviderCategory { get { return "Category: "; } }
	}
}
