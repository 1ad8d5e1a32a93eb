/*
 * Holds the fixed English texts used by Find Invalid Objects for the window title, the searcher
 * step names, the grid column headers and the console command's help and output. Each property
 * returns a literal, so the texts do not depend on the current culture.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// The texts of Find Invalid Objects (plain resources: searcher names, messages, window and
	/// column titles).
	/// </summary>
	public static class FindInvalidObjectsSR
	{
		public static string FindInvalidObjectsToolWindow { get { return "Find Invalid Objects"; } }

		/// <summary>
		/// These step names are the searchers' names.
		/// </summary>
		public static string SearcherNamePrimary { get { return "Checking modules"; } }

		public static string SearcherNameSynonym { get { return "Checking synonyms"; } }

		public static string SearcherNameIndexes { get { return "Checking indexes"; } }

		public static string SearcherNameParameters { get { return "Checking parameters"; } }

		/// <summary>
		/// {0}: the name that does not resolve.
		/// </summary>
		public static string SearcherMessageObjectAbsent { get { return "Invalid object name '{0}'."; } }

		public static string InvalidObjectsColumnName { get { return "Name"; } }

		public static string InvalidObjectsColumnSchema { get { return "Schema"; } }

		public static string InvalidObjectsColumnDatabase { get { return "Database"; } }

		public static string InvalidObjectsColumnType { get { return "Type"; } }

		public static string InvalidObjectsColumnInvalidReason { get { return "Reason"; } }

		/// <summary>
		/// Shown as the console command's description.
		/// </summary>
		public static string CommandLineDescription { get { return "Finds objects whose code refers to objects that do not exist."; } }

		/// <summary>
		/// When the option is absent, the connection's database is used.
		/// </summary>
		public static string CommandLineDatabasesOption { get { return "The databases to search, separated by commas (default: the database of the connection)."; } }

		/// <summary>
		/// {0} is filled with the provider's object types joined by ", ".
		/// </summary>
		public static string CommandLineTypesOption { get { return "The object types to check, separated by commas: {0} (default: all)."; } }

		/// <summary>
		/// Printed only when the search gives no rows and no errors.
		/// </summary>
		public static string CommandLineNothingFound { get { return "No invalid objects found."; } }
	}
}
