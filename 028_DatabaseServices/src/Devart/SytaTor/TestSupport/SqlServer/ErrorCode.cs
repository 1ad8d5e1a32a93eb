namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// The exit codes of the "testsupport" command. The common ones keep the values of the
	/// command-line host (BaseCommandLineProvider, ConnectableCommandLineProvider).
	/// </summary>
	internal enum ErrorCode
	{
		Success = 0,
		UnhandledException = 1,
		CtrlBreak = 2,
		/// <summary>
		/// A test failed or ended with an error, or a requested class or test was not found.
		/// </summary>
		UnitTestsFailed = 3,
		UsageError = 10,
		ArgumentsError = 11,
		TrialExpired = 20,
		ConnectToServerFailed = 40,
		/// <summary>
		/// The report file exists and "rewritereport" was not given.
		/// </summary>
		UnitTestsReportError = 101,
		/// <summary>
		/// The framework is not installed, or no tests were found.
		/// </summary>
		UnitTestsParameterError = 102,
		/// <summary>
		/// Installing, uninstalling, listing or running failed.
		/// </summary>
		UnitTestsFailInstallation = 103,
		IOError = 104
	}
}
