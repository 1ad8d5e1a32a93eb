/*
 * Holds the constant English messages of command-line exit codes and operation descriptions. Each
 * is a static read-only property that returns a literal with no format placeholder, so it is used
 * as it stands.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// The texts of the exit codes that the command-line providers share.
	/// </summary>
	public static class ConsoleSR
	{
		public static string ErrorCodesServerConnectionFail { get { return "The connection to the server failed"; } }

		/// <summary>
		/// Kept as a separate property from ErrorCodesIOError below, although both concern the
		/// report.
		/// </summary>
		public static string ErrorCodesFailedToCreateReport { get { return "The report could not be written"; } }

		public static string ErrorCodesNoObjectToPerformOperation { get { return "There are no objects to perform the operation on"; } }

		/// <summary>
		/// tSQLt is the SQL Server unit-testing framework that these tests run under.
		/// </summary>
		public static string CommandLineProvider_TestSupportOperationDescription { get { return "Runs tSQLt unit tests of a database and writes their results to a report."; } }

		public static string CommandLineProvider_DocumenterOperationDescription { get { return "Writes the documentation of databases (HTML, Markdown or PDF) from a connection or a documenter project."; } }

		/// <summary>
		/// One message covers two cases: the framework is missing, or there is nothing to run.
		/// </summary>
		public static string ErrorCodesNoUnitTests { get { return "The tSQLt framework is not installed or there are no tests to run"; } }

		public static string ErrorCodesExecutionError { get { return "Installing, uninstalling or running the tests failed"; } }

		public static string ErrorCodesIOError { get { return "The report file could not be written"; } }
	}
}
