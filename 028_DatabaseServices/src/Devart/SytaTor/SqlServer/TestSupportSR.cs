/*
 * Exposes another resource table of the unit test support as typed string properties. It uses the
 * same lazy, shared ResourceManager and Culture pattern as TestSupportRes, but with its own
 * instance and its own Culture. Every property is a live lookup by a key equal to its name, so the
 * text returned follows whatever Culture holds at the moment of the read. The two classes share no
 * state: setting Culture on one leaves the other on the thread's UI culture.
 */
using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the unit test support (TestSupportSR.resx).
	/// </summary>
	internal static class TestSupportSR
	{
		/// <summary>
		/// Holds the one manager for this table after the first read, and is null before that.
		/// </summary>
		private static ResourceManager resourceManager;

		/// <summary>
		/// The manager is exposed to callers as well, so code outside this class can call GetString
		/// or GetObject with keys that have no property here.
		/// </summary>
		internal static ResourceManager ResourceManager
		{
			get
			{
				// Created on demand. Later reads return the cached instance without touching the
				// assembly again.
				if (resourceManager == null)
				{
					// Resources come from the assembly that holds this type. For cultures other
					// than the neutral one, the manager also searches satellite assemblies under
					// this same base name.
					resourceManager = new ResourceManager("Devart.SytaTor.SqlServer.TestSupportSR", typeof(TestSupportSR).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// Leaving this null lets the calling thread's UI culture choose the language. Two threads
		/// with different UI cultures can therefore get different text from the same property.
		/// </summary>
		internal static CultureInfo Culture { get; set; }

		/// <summary>
		/// Keys are read exactly as written, and the manager's IgnoreCase stays at its default of
		/// false. Each quoted key must therefore match the .resx entry name character for
		/// character, spelling and case included.
		/// </summary>
		internal static string AddNewTestCaption
		{
			get { return ResourceManager.GetString("AddNewTestCaption", Culture); }
		}

		internal static string AddTest
		{
			get { return ResourceManager.GetString("AddTest", Culture); }
		}

		internal static string AddTestAction
		{
			get { return ResourceManager.GetString("AddTestAction", Culture); }
		}

		internal static string AddTestPage
		{
			get { return ResourceManager.GetString("AddTestPage", Culture); }
		}

		internal static string AddTestPageDescription
		{
			get { return ResourceManager.GetString("AddTestPageDescription", Culture); }
		}

		internal static string AddTestPage_ClassName
		{
			get { return ResourceManager.GetString("AddTestPage_ClassName", Culture); }
		}

		internal static string AddTestPage_TestName
		{
			get { return ResourceManager.GetString("AddTestPage_TestName", Culture); }
		}

		internal static string AddTestProgressPage
		{
			get { return ResourceManager.GetString("AddTestProgressPage", Culture); }
		}

		internal static string AddTestProgressPageDescription
		{
			get { return ResourceManager.GetString("AddTestProgressPageDescription", Culture); }
		}

		/// <summary>
		/// The Ask, Confirm and Check entries, like every other entry here, come back exactly as
		/// stored. This class does no formatting, so a caller that needs values inserted into a
		/// text must do that itself.
		/// </summary>
		internal static string AskInstallFramework
		{
			get { return ResourceManager.GetString("AskInstallFramework", Culture); }
		}

		internal static string AskUpdateFramework
		{
			get { return ResourceManager.GetString("AskUpdateFramework", Culture); }
		}

		internal static string CheckFrameworkMessage
		{
			get { return ResourceManager.GetString("CheckFrameworkMessage", Culture); }
		}

		internal static string ChecktSqlFrameworkIsInstalled
		{
			get { return ResourceManager.GetString("ChecktSqlFrameworkIsInstalled", Culture); }
		}

		internal static string ClassCmdOptionsDescription
		{
			get { return ResourceManager.GetString("ClassCmdOptionsDescription", Culture); }
		}

		internal static string ClassNotFound
		{
			get { return ResourceManager.GetString("ClassNotFound", Culture); }
		}

		internal static string ConfirmDropTestClass
		{
			get { return ResourceManager.GetString("ConfirmDropTestClass", Culture); }
		}

		internal static string ConfirmDropTests
		{
			get { return ResourceManager.GetString("ConfirmDropTests", Culture); }
		}

		internal static string ConfirmUninstall
		{
			get { return ResourceManager.GetString("ConfirmUninstall", Culture); }
		}

		/// <summary>
		/// Paired entries such as the two ConnectionInfoStatus keys are independent lookups.
		/// Nothing in this class keeps them consistent or chooses between them.
		/// </summary>
		internal static string ConnectionInfoStatusConnected
		{
			get { return ResourceManager.GetString("ConnectionInfoStatusConnected", Culture); }
		}

		internal static string ConnectionInfoStatusDisconnected
		{
			get { return ResourceManager.GetString("ConnectionInfoStatusDisconnected", Culture); }
		}

		internal static string CreateTestFailed
		{
			get { return ResourceManager.GetString("CreateTestFailed", Culture); }
		}

		internal static string CreateTestFailedDescription
		{
			get { return ResourceManager.GetString("CreateTestFailedDescription", Culture); }
		}

		/// <summary>
		/// The key is spelled Succeded, and the quoted string must stay identical to the entry name
		/// in the .resx, whatever the property is called.
		/// </summary>
		internal static string CreateTestSucceded
		{
			get { return ResourceManager.GetString("CreateTestSucceded", Culture); }
		}

		internal static string CreateTestSuccededDescription
		{
			get { return ResourceManager.GetString("CreateTestSuccededDescription", Culture); }
		}

		internal static string CreatingTestClassMessage
		{
			get { return ResourceManager.GetString("CreatingTestClassMessage", Culture); }
		}

		internal static string CreatingTestMessage
		{
			get { return ResourceManager.GetString("CreatingTestMessage", Culture); }
		}

		internal static string EndOperationUnitTests
		{
			get { return ResourceManager.GetString("EndOperationUnitTests", Culture); }
		}

		internal static string ExecutionIsBusy
		{
			get { return ResourceManager.GetString("ExecutionIsBusy", Culture); }
		}

		internal static string FailedUnitTestsMessage
		{
			get { return ResourceManager.GetString("FailedUnitTestsMessage", Culture); }
		}

		internal static string FrameworkUninstalled
		{
			get { return ResourceManager.GetString("FrameworkUninstalled", Culture); }
		}

		internal static string InstallFrameworkUnitTestsOperation
		{
			get { return ResourceManager.GetString("InstallFrameworkUnitTestsOperation", Culture); }
		}

		internal static string InstallProgressPage
		{
			get { return ResourceManager.GetString("InstallProgressPage", Culture); }
		}

		internal static string InstallProgressPageDescription
		{
			get { return ResourceManager.GetString("InstallProgressPageDescription", Culture); }
		}

		internal static string InstallSampleDatabase
		{
			get { return ResourceManager.GetString("InstallSampleDatabase", Culture); }
		}

		internal static string InstallSampleDatabaseCaption
		{
			get { return ResourceManager.GetString("InstallSampleDatabaseCaption", Culture); }
		}

		internal static string InstallSampleDatabaseDescription
		{
			get { return ResourceManager.GetString("InstallSampleDatabaseDescription", Culture); }
		}

		internal static string InstallSampleDatabaseFailed
		{
			get { return ResourceManager.GetString("InstallSampleDatabaseFailed", Culture); }
		}

		internal static string InstallSampleDatabasePageCaption
		{
			get { return ResourceManager.GetString("InstallSampleDatabasePageCaption", Culture); }
		}

		internal static string InstallSampleDatabaseProgress
		{
			get { return ResourceManager.GetString("InstallSampleDatabaseProgress", Culture); }
		}

		internal static string InstallSampleDatabaseProgressDescription
		{
			get { return ResourceManager.GetString("InstallSampleDatabaseProgressDescription", Culture); }
		}

		internal static string InstallTestFramework
		{
			get { return ResourceManager.GetString("InstallTestFramework", Culture); }
		}

		internal static string InstallTestFrameworkAction
		{
			get { return ResourceManager.GetString("InstallTestFrameworkAction", Culture); }
		}

		internal static string InstallTestFrameworkCaption
		{
			get { return ResourceManager.GetString("InstallTestFrameworkCaption", Culture); }
		}

		internal static string InstallTestFrameworkDescription
		{
			get { return ResourceManager.GetString("InstallTestFrameworkDescription", Culture); }
		}

		internal static string InstallTestFrameworkFailed
		{
			get { return ResourceManager.GetString("InstallTestFrameworkFailed", Culture); }
		}

		internal static string InstallTestFrameworkFailedDescription
		{
			get { return ResourceManager.GetString("InstallTestFrameworkFailedDescription", Culture); }
		}

		internal static string InstallTestFrameworkSucceded
		{
			get { return ResourceManager.GetString("InstallTestFrameworkSucceded", Culture); }
		}

		internal static string InstallingSampleDatabase
		{
			get { return ResourceManager.GetString("InstallingSampleDatabase", Culture); }
		}

		internal static string InstallingTestFramework
		{
			get { return ResourceManager.GetString("InstallingTestFramework", Culture); }
		}

		/// <summary>
		/// Keys containing tSQLt keep that casing inside the name. They are distinct from the tSql
		/// keys further down, and a lookup for one never finds the other.
		/// </summary>
		internal static string InstalltSQLtFramework
		{
			get { return ResourceManager.GetString("InstalltSQLtFramework", Culture); }
		}

		internal static string InstalltSQLtFrameworkCmdOptionsDescription
		{
			get { return ResourceManager.GetString("InstalltSQLtFrameworkCmdOptionsDescription", Culture); }
		}

		internal static string InstalltSQLtFrameworkSuccessMessage
		{
			get { return ResourceManager.GetString("InstalltSQLtFrameworkSuccessMessage", Culture); }
		}

		internal static string ManageTests
		{
			get { return ResourceManager.GetString("ManageTests", Culture); }
		}

		internal static string MissingClassesMessage
		{
			get { return ResourceManager.GetString("MissingClassesMessage", Culture); }
		}

		internal static string MissingUnitTestsMessage
		{
			get { return ResourceManager.GetString("MissingUnitTestsMessage", Culture); }
		}

		internal static string NoFramework
		{
			get { return ResourceManager.GetString("NoFramework", Culture); }
		}

		internal static string NoSpecifiedTestDetectedUnitTestsMessage
		{
			get { return ResourceManager.GetString("NoSpecifiedTestDetectedUnitTestsMessage", Culture); }
		}

		internal static string NoTestDetectedForGivenClassMessage
		{
			get { return ResourceManager.GetString("NoTestDetectedForGivenClassMessage", Culture); }
		}

		internal static string NoTestDetectedUnitTestsMessage
		{
			get { return ResourceManager.GetString("NoTestDetectedUnitTestsMessage", Culture); }
		}

		internal static string NoTestsToRun
		{
			get { return ResourceManager.GetString("NoTestsToRun", Culture); }
		}

		internal static string NotSupportedVersionToolTip
		{
			get { return ResourceManager.GetString("NotSupportedVersionToolTip", Culture); }
		}

		/// <summary>
		/// The ReportKey entries are plain lookups like the rest. GetString returns null if the
		/// entry is missing, and throws InvalidOperationException if the entry exists but is not a
		/// string.
		/// </summary>
		internal static string OutputReportKey
		{
			get { return ResourceManager.GetString("OutputReportKey", Culture); }
		}

		internal static string OverrideReportKey
		{
			get { return ResourceManager.GetString("OverrideReportKey", Culture); }
		}

		internal static string OverwriteReportParamMessage
		{
			get { return ResourceManager.GetString("OverwriteReportParamMessage", Culture); }
		}

		internal static string RenameClassMessage
		{
			get { return ResourceManager.GetString("RenameClassMessage", Culture); }
		}

		internal static string ReportFormatKey
		{
			get { return ResourceManager.GetString("ReportFormatKey", Culture); }
		}

		internal static string RetrievingTests
		{
			get { return ResourceManager.GetString("RetrievingTests", Culture); }
		}

		internal static string RunAllTests
		{
			get { return ResourceManager.GetString("RunAllTests", Culture); }
		}

		internal static string RunTest
		{
			get { return ResourceManager.GetString("RunTest", Culture); }
		}

		internal static string RunTestClass
		{
			get { return ResourceManager.GetString("RunTestClass", Culture); }
		}

		internal static string RunTestsUnitTestsOperation
		{
			get { return ResourceManager.GetString("RunTestsUnitTestsOperation", Culture); }
		}

		internal static string RuntSQLtTestsCommandDescription
		{
			get { return ResourceManager.GetString("RuntSQLtTestsCommandDescription", Culture); }
		}

		internal static string SampleDatabaseInstalled
		{
			get { return ResourceManager.GetString("SampleDatabaseInstalled", Culture); }
		}

		internal static string SampleDatabaseInstalledDescription
		{
			get { return ResourceManager.GetString("SampleDatabaseInstalledDescription", Culture); }
		}

		internal static string StartOperationUnitTests
		{
			get { return ResourceManager.GetString("StartOperationUnitTests", Culture); }
		}

		/// <summary>
		/// The Status entries are separate keys. Nothing in this class maps a status value to one
		/// of them.
		/// </summary>
		internal static string StatusAborted
		{
			get { return ResourceManager.GetString("StatusAborted", Culture); }
		}

		internal static string StatusError
		{
			get { return ResourceManager.GetString("StatusError", Culture); }
		}

		internal static string StatusExecuting
		{
			get { return ResourceManager.GetString("StatusExecuting", Culture); }
		}

		internal static string StatusFailed
		{
			get { return ResourceManager.GetString("StatusFailed", Culture); }
		}

		internal static string StatusNotExecuted
		{
			get { return ResourceManager.GetString("StatusNotExecuted", Culture); }
		}

		internal static string StatusPending
		{
			get { return ResourceManager.GetString("StatusPending", Culture); }
		}

		internal static string StatusSucceded
		{
			get { return ResourceManager.GetString("StatusSucceded", Culture); }
		}

		internal static string TargetPageDescription
		{
			get { return ResourceManager.GetString("TargetPageDescription", Culture); }
		}

		internal static string TestNotFound
		{
			get { return ResourceManager.GetString("TestNotFound", Culture); }
		}

		internal static string TestResultsCaption
		{
			get { return ResourceManager.GetString("TestResultsCaption", Culture); }
		}

		internal static string TestResultsConnectionInfo
		{
			get { return ResourceManager.GetString("TestResultsConnectionInfo", Culture); }
		}

		internal static string TestResultsSummary
		{
			get { return ResourceManager.GetString("TestResultsSummary", Culture); }
		}

		internal static string TestSupportSamples
		{
			get { return ResourceManager.GetString("TestSupportSamples", Culture); }
		}

		internal static string TestsFoundInDatabaseMessage
		{
			get { return ResourceManager.GetString("TestsFoundInDatabaseMessage", Culture); }
		}

		internal static string TestsRunAgainstDatabaseMessage
		{
			get { return ResourceManager.GetString("TestsRunAgainstDatabaseMessage", Culture); }
		}

		/// <summary>
		/// Both the UnInstall and the Uninstall prefixes occur. Each getter uses its own exact key,
		/// so the two spellings refer to different entries.
		/// </summary>
		internal static string UnInstallFrameworkUnitTestsOperation
		{
			get { return ResourceManager.GetString("UnInstallFrameworkUnitTestsOperation", Culture); }
		}

		internal static string UnInstalltSQLtFrameworkCmdOptionsDescription
		{
			get { return ResourceManager.GetString("UnInstalltSQLtFrameworkCmdOptionsDescription", Culture); }
		}

		internal static string UnInstalltSQLtFrameworkSuccessMessage
		{
			get { return ResourceManager.GetString("UnInstalltSQLtFrameworkSuccessMessage", Culture); }
		}

		internal static string UninstallFailed
		{
			get { return ResourceManager.GetString("UninstallFailed", Culture); }
		}

		internal static string UninstallTestFramework
		{
			get { return ResourceManager.GetString("UninstallTestFramework", Culture); }
		}

		internal static string UninstallTestFrameworkAction
		{
			get { return ResourceManager.GetString("UninstallTestFrameworkAction", Culture); }
		}

		internal static string UninstallTestFrameworkCaption
		{
			get { return ResourceManager.GetString("UninstallTestFrameworkCaption", Culture); }
		}

		internal static string UninstallingTestFramework
		{
			get { return ResourceManager.GetString("UninstallingTestFramework", Culture); }
		}

		internal static string UninstallingTestFrameworkDescription
		{
			get { return ResourceManager.GetString("UninstallingTestFrameworkDescription", Culture); }
		}

		internal static string UnitTests
		{
			get { return ResourceManager.GetString("UnitTests", Culture); }
		}

		internal static string UnitTestsCmdOptionsDescription
		{
			get { return ResourceManager.GetString("UnitTestsCmdOptionsDescription", Culture); }
		}

		/// <summary>
		/// This key starts with a lowercase letter. Under the case-sensitive lookup, an entry named
		/// TSqlFrameworkIsNotInstalled would not match it.
		/// </summary>
		internal static string tSqlFrameworkIsNotInstalled
		{
			get { return ResourceManager.GetString("tSqlFrameworkIsNotInstalled", Culture); }
		}

		/// <summary>
		/// This property sits after the lowercase key, out of alphabetical order. Property order
		/// has no effect on lookup, because each getter names its key directly.
		/// </summary>
		internal static string TestManagerCaption
		{
			get { return ResourceManager.GetString("TestManagerCaption", Culture); }
		}
	}
}
