/*
 * Holds the help keys of the SQL Server tools' windows and wizard pages as string constants. Each
 * value equals its own name.
 */
namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The help topics of the SQL Server tools' windows and wizard pages.
	/// </summary>
	public static class DbHelpKeywords
	{
		/// <summary>
		/// These are const, so each value is copied into every assembly that uses it at compile
		/// time. A changed value reaches those assemblies only after they are rebuilt.
		/// </summary>
		public const string DataGenerationPopulationOutputPage = "DataGenerationPopulationOutputPage";
		public const string InstallTestFrameworkTargetPage = "InstallTestFrameworkTargetPage";
		public const string InstallTestFrameworkProgressPage = "InstallTestFrameworkProgressPage";
		public const string InstallTestFrameworkFinishPage = "InstallTestFrameworkFinishPage";
		public const string UninstallTestFrameworkProgressPage = "UninstallTestFrameworkProgressPage";
		public const string UninstallTestFrameworkFinishPage = "UninstallTestFrameworkFinishPage";
		public const string InstallSampleDatabaseTargetPage = "InstallSampleDatabaseTargetPage";
		public const string InstallSampleDatabaseProgressPage = "InstallSampleDatabaseProgressPage";
		public const string InstallSampleDatabaseFinishPage = "InstallSampleDatabaseFinishPage";
		public const string NewTestAddTestPage = "NewTestAddTestPage";
		public const string NewTestProgressPage = "NewTestProgressPage";
		public const string NewTestFinishPage = "NewTestFinishPage";
		public const string TestListManagerWindow = "TestListManagerWindow";
		public const string TestResultsWindow = "TestResultsWindow";
		public const string OptionsProfilerPage = "OptionsProfilerPage";
		/// <summary>
		/// The two profiler option keys differ only in their last word, Page versus Print.
		/// </summary>
		public const string OptionsProfilerPrint = "OptionsProfilerPrint";
	}
}
