/*
 * Holds fixed English texts of the user interface as static properties, each of which returns the
 * same literal on every read. ConnectionIsUsedInDocument holds a {0} placeholder, so it must go
 * through string.Format with one argument before it is shown. The other texts are used as they
 * stand.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the product's screens: the names of its tools.
	/// </summary>
	public static class UISR
	{
		public static string IndexManager { get { return "Index Manager"; } }

		public static string SelectDatabases { get { return "Select databases"; } }

		public static string ConnectionIsUsedInDocument { get { return "The connection is used in the document '{0}'."; } }

		public static string ContinueRemovingConnection { get { return "The document will be closed. Continue removing the connection?"; } }

		public static string DataComparison { get { return "Data Comparison"; } }

		public static string DatabaseExplorer { get { return "Database Explorer"; } }

		public static string NewConnection { get { return "New Connection..."; } }

		public static string NewConnectionCaption { get { return "New Connection"; } }

		public static string RemoveConnection { get { return "Remove"; } }

		public static string ConnectionStringLabel { get { return "Connection string:"; } }
	}
}
