/*
 * Holds the Index Manager's other texts as fixed English strings: fix action names, command-line
 * help, grid column headers, progress messages, fix reasons and errors. As in SqlIndexManagerRes,
 * every getter returns a literal, so the texts do not follow the UI culture. Several entries are
 * composite format strings whose placeholders the caller fills through string.Format. The progress
 * texts are made to be joined: a state prefix ending in a colon and a space, followed by a
 * lowercase operation text.
 */
namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the Index Manager (also read by key, e.g. Name = "ContextIndexManager" with
	/// Resource = typeof(SqlIndexManagerSR)).
	/// </summary>
	internal static class SqlIndexManagerSR
	{
		public static string ActionNone { get { return "None"; } }

		public static string ActionRebuild { get { return "Rebuild"; } }

		public static string ActionReorganize { get { return "Reorganize"; } }

		/// <summary>
		/// The switch names in these help texts, such as /fixindexes, /report, /mind, /rbth, /rth,
		/// /tdbs and /irb, are plain text, and nothing ties them to the switches actually accepted;
		/// a changed switch needs matching text here.
		/// </summary>
		public static string CmdLineAnalyzeIndexFixIndexes { get { return "Fixes the fragmented indexes; with a file name (/fixindexes:<file.sql>) writes the fix script to the file instead."; } }

		public static string CmdLineAnalyzeIndexReport { get { return "Writes the fragmented indexes to a CSV file: /report:<file.csv>."; } }

		public static string CmdLineArgumentAnalyzeIndex { get { return "Analyzes the fragmentation of the indexes of a database."; } }

		/// <summary>
		/// The escaped double quotes make the printed sample show the connection string in quotes,
		/// which a command line needs because the value contains spaces.
		/// </summary>
		public static string CmdLineConnectionSample { get { return "Sample: /connection:\"Data Source=<server>;Initial Catalog=<database>;Integrated Security=True\""; } }

		public static string CmdLineOptionDatabase { get { return "The database to analyze (/database:<name>); by default the Initial Catalog of the connection."; } }

		public static string CmdLineOptionMinIndexSizeKey { get { return "Indexes smaller than this number of pages are skipped (/mind:<pages>)."; } }

		public static string CmdLineOptionQuietMode { get { return "Writes no progress messages."; } }

		/// <summary>
		/// Both thresholds are percentages from 0 to 100; RebuildShouldBeGreaterThanReorganize is
		/// the message for a rebuild threshold that is not above the reorganize threshold.
		/// </summary>
		public static string CmdLineOptionRebuildThresholdKey { get { return "Indexes fragmented at least this many percent are rebuilt (/rbth:<0-100>)."; } }

		public static string CmdLineOptionReorganizeThresholdKey { get { return "Indexes fragmented at least this many percent are reorganized (/rth:<0-100>)."; } }

		/// <summary>
		/// /tdbs and /irb take Yes or No as their values.
		/// </summary>
		public static string CmdLineOptionTempDbSortKey { get { return "Sorts in tempdb when rebuilding (/tdbs:Yes|No)."; } }

		public static string CmdLineRebuildOnlineKey { get { return "Rebuilds online where the server allows it (/irb:Yes|No)."; } }

		public static string CmdLineSqlIndexManagerOptions { get { return "Index Manager options"; } }

		public static string ColumnFixType { get { return "Fix"; } }

		public static string ColumnFragmentation { get { return "Fragmentation, %"; } }

		public static string ColumnIndexName { get { return "Index"; } }

		public static string ColumnIndexSizeMb { get { return "Size, MB"; } }

		public static string ColumnIndexSizePages { get { return "Size, pages"; } }

		public static string ColumnIndexType { get { return "Index type"; } }

		public static string ColumnOwnerObjectName { get { return "Owner object"; } }

		public static string ColumnPartitionNumber { get { return "Partition"; } }

		public static string ColumnReasonToFix { get { return "Reason"; } }

		public static string ColumnResult { get { return "Result"; } }

		public static string ColumnRowsInPartition { get { return "Rows in partition"; } }

		public static string ContextIndexManager { get { return "Index Manager"; } }

		/// <summary>
		/// {0} is the value and {1} is the option name; formatting with "abc" and "rbth" gives "The
		/// value 'abc' of the option 'rbth' is not valid."
		/// </summary>
		public static string ErrorUnsupportedOptionValue { get { return "The value '{0}' of the option '{1}' is not valid."; } }

		public static string IncludeIndexesToFix { get { return "Include the indexes to fix"; } }

		public static string IndexManagerCaption { get { return "Index Manager"; } }

		public static string IndexManagerCmdSettingsEditor_Connection { get { return "Connection"; } }

		public static string IndexManagerCmdSettingsEditor_Database { get { return "Database"; } }

		public static string IndexManagerCmdSettingsEditor_ErrorCode { get { return "Return an error code when indexes were fixed"; } }

		public static string IndexManagerCmdSettingsEditor_Execute { get { return "Execute"; } }

		public static string IndexManagerCmdSettingsEditor_FixIndexes { get { return "Fix indexes"; } }

		public static string IndexManagerCmdSettingsEditor_HideCommandLineWindow { get { return "Hide the command-line window"; } }

		public static string IndexManagerCmdSettingsEditor_Options { get { return "Options"; } }

		public static string IndexManagerCmdSettingsEditor_Report { get { return "Report"; } }

		public static string IndexManagerOptionsBranch { get { return "Index Manager"; } }

		public static string IndexManagerView_btStop_ToolTip { get { return "Stop"; } }

		public static string IndexManagerView_cbDatabase_Properties_NullValuePrompt { get { return "Select a database"; } }

		public static string ManageIndexFragmentationCommandDescription { get { return "Analyzes and fixes the fragmentation of the indexes of a database."; } }

		public static string ManageIndexFragmentationCommandText { get { return "Manage Index Fragmentation"; } }

		public static string OptionsIndexManagerDescription { get { return "The options of the Index Manager"; } }

		public static string ProgressMessageCompleted { get { return "completed"; } }

		public static string ProgressMessageExportToCsv { get { return "export to CSV"; } }

		public static string ProgressMessageFailed { get { return "failed"; } }

		public static string ProgressMessageGetScript { get { return "script generation"; } }

		/// <summary>
		/// Ends in a space so the next text can be appended directly; formatting with "Rebuilding"
		/// and "IX_A" gives "Rebuilding IX_A... ".
		/// </summary>
		public static string ProgressMessageIndexOperation { get { return "{0} {1}... "; } }

		/// <summary>
		/// The three state prefixes end in ": ", so appending ProgressMessageRefresh to
		/// ProgressMessageOperationStarted gives "Started: analysis of index fragmentation".
		/// </summary>
		public static string ProgressMessageOperationCompleted { get { return "Completed: "; } }

		public static string ProgressMessageOperationFailed { get { return "Failed: "; } }

		public static string ProgressMessageOperationStarted { get { return "Started: "; } }

		public static string ProgressMessageRebuilding { get { return "Rebuilding"; } }

		public static string ProgressMessageRefresh { get { return "analysis of index fragmentation"; } }

		public static string ProgressMessageReorganizing { get { return "Reorganizing"; } }

		public static string ProgressMessageUpdate { get { return "fixing of indexes"; } }

		/// <summary>
		/// Takes two arguments; formatting with "&gt;=" and 30 gives "Fragmentation &gt;= 30%".
		/// </summary>
		public static string ReasonFragmantation { get { return "Fragmentation {0} {1}%"; } }

		/// <summary>
		/// Has the same shape without the percent sign: "&lt;" and 8 give "Page count &lt; 8".
		/// </summary>
		public static string ReasonPagesCount { get { return "Page count {0} {1}"; } }

		public static string RebuildShouldBeGreaterThanReorganize { get { return "The rebuild threshold must be greater than the reorganize threshold."; } }

		public static string UnsupportedServer { get { return "The server does not support the Index Manager."; } }
	}
}
