/*
 * Holds fixed English texts for SQL Server schema and data comparison: operation and option
 * captions, option descriptions, validation messages and the display names of Management Studio
 * releases. Each property returns a literal, so callers get the same text on every call.
 */
namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Texts of the SQL Server Schema and Data Compare.
	/// </summary>
	public static class SqlCompareSR
	{
		public static string ComparisonOperation_Decrypting { get { return "Decrypting encrypted objects"; } }

		public static string ScriptsfolderCommandLineSettingsEditor_Decrypt { get { return "Decrypt encrypted objects"; } }

		/// <summary>
		/// This message is for the case where no folder is given. The next one is for the case
		/// where the folder given is not valid.
		/// </summary>
		public static string AssembliesFolderEmpty { get { return "Choose the folder the assembly files are copied to."; } }

		public static string AssembliesFolderInvalid { get { return "The folder the assembly files are copied to is not valid."; } }

		public static string TheInternalEditor { get { return "the internal editor"; } }

		public static string MSSMS2012_Name { get { return "SQL Server Management Studio 2012"; } }

		public static string MSSMS2014_Name { get { return "SQL Server Management Studio 2014"; } }

		public static string MSSMS2016_Name { get { return "SQL Server Management Studio 2016"; } }

		/// <summary>
		/// These last three releases are named by number rather than by year, unlike the entries
		/// above.
		/// </summary>
		public static string MSSMS2017_Name { get { return "SQL Server Management Studio 17"; } }

		public static string MSSMS2018_Name { get { return "SQL Server Management Studio 18"; } }

		public static string MSSMS19_Name { get { return "SQL Server Management Studio 19"; } }

		/// <summary>
		/// Each description states what its data comparison option does when the option is on.
		/// </summary>
		public static string DataComparisonOptionDesc_RoundFloatTypes { get { return "Float and real values are rounded before they are compared."; } }

		public static string DataComparisonOptionDesc_IgnoreCase { get { return "Text values are compared without case."; } }

		public static string DataComparisonOptionDesc_CompareViews { get { return "Views are compared as well as tables."; } }

		public static string DataComparisonOptionDesc_IgnoreTime { get { return "Only the date part of date and time values is compared."; } }

		public static string DataComparisonOption_IgnoreWhitespacesDescription { get { return "White space in text values is not compared."; } }

		public static string EnterPath { get { return "<enter path>"; } }

		public static string SchemaSynchronizationOption_CopyAssembliesFiles { get { return "Copy assembly files to"; } }

		/// <summary>
		/// {0} is a format placeholder that the caller fills in, for example with string.Format.
		/// The Value text below is a plain label and has no placeholder.
		/// </summary>
		public static string SynchronizationOptions_TransactionIsolationLevel { get { return "Set transaction isolation level to {0}"; } }

		public static string SynchronizationOptions_TransactionIsolationLevelValue { get { return "Transaction isolation level"; } }

		/// <summary>
		/// Also a format string, with one placeholder {0} for the backup type. The Value text below
		/// is its plain label.
		/// </summary>
		public static string SchemaSynchronizationOption_AddBackupType { get { return "Backup type: {0}"; } }

		public static string SchemaSynchronizationOption_BackupTypeValue { get { return "Backup type"; } }

		public static string TooLargeValueError { get { return "A value is too large to be compared in memory."; } }
	}
}
