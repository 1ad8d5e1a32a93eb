/*
 * Runs database unit tests from the command line under the "testsupport" command. ReadOption first
 * copies each option into private fields. DoWorkInternal then checks the report file, connects,
 * and installs or verifies the framework. It gathers tests by class, runs them (optionally
 * filtered by name), may uninstall the framework, saves a JUnit or MsTest report, and maps every
 * outcome to an exit code by throwing CommandLineException. While tests run, TestChanged adds each
 * finished case to _report, which HasTestFailures and SaveReport read afterwards.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.Shell.Core;
using sr = Devart.SytaTor.SqlServer.TestSupportSR;
using Devart.SytaTor.Utils.ConsoleMode;

#endregion

namespace DatabaseServices
{
	[CommandLineProvider("testsupport", Feature = "UnitTests")]
	internal class TestSupportCommandProvider : ConnectableCommandLineProvider
	{
		#region Private Fields

		private bool _installFramework;
		private bool _uninstallFramework;
		/// <summary>
		/// Results grouped by suite; TestChanged fills it during a run and Execute clears it before
		/// each run.
		/// </summary>
		private readonly Dictionary<TestSuite, List<TestCase>> _report = new Dictionary<TestSuite, List<TestCase>>();
		/// <summary>
		/// Test names normalized to start with "test " and compared ignoring case; an empty set
		/// means every found test runs.
		/// </summary>
		private HashSet<string> _testNames = new HashSet<string>();
		private bool _override;
		/// <summary>
		/// Raw comma-separated class names from the class option; null or empty selects tests of
		/// all classes.
		/// </summary>
		private string _strClass;
		private string _strOutputFile;
		/// <summary>
		/// Stays null until outreport or reportformat sets it. An explicit reportformat always
		/// wins: outreport only infers a format while this is still null, and reportformat
		/// overwrites it in either order.
		/// </summary>
		private ReportFormat? _reportFormat;
		private bool _missingClasses;
		private bool _missingUnitTests;
		/// <summary>
		/// Checks the DevopsSupport options; ReadOption skips any option it recognizes.
		/// </summary>
		private readonly CommandLineDevopsValidator devopsValidator = new CommandLineDevopsValidator("DevopsSupport");

		#endregion

		#region Constructors

		public TestSupportCommandProvider()
			: base(Constants.SqlProviderId, false)
		{
		}

		#endregion

		#region ICommandLineProvider Members

		public override IDictionary<string, string> GetArgumentsDescription()
		{
			return new Dictionary<string, string>
				{
					{
						"testsupport", sr.RuntSQLtTestsCommandDescription
					}
				};
		}

		public override string OperationDescription => ConsoleSR.CommandLineProvider_TestSupportOperationDescription;

		/// <summary>
		/// The keys added here are the option names that ReadOption handles in its switch.
		/// </summary>
		public override IDictionary<string, string> GetOptionsDescription(string argument,
			CommandLineOutputFormatType format)
		{
			var result = base.GetOptionsDescription(argument, format);

			result.Add("install_tsqlt", sr.InstalltSQLtFrameworkCmdOptionsDescription);
			result.Add("uninstall_tsqlt", sr.UnInstalltSQLtFrameworkCmdOptionsDescription);
			result.Add("class", sr.ClassCmdOptionsDescription);
			result.Add("utests", sr.UnitTestsCmdOptionsDescription);
			result.Add("outreport", sr.OutputReportKey);
			result.Add("reportformat", sr.ReportFormatKey);
			result.Add("rewritereport", sr.OverrideReportKey);

			return result;
		}

		public override void ValidateCommamdLine(ICommandLine cmdLine)
		{
			devopsValidator.Validate(cmdLine);
			base.ValidateCommamdLine(cmdLine);
		}

		/// <summary>
		/// Lists the exit codes that DoWorkInternal and its helpers produce through
		/// CommandLineException.
		/// </summary>
		public override List<ExitCodeInfo> GetExitCodes()
		{
			var result = new List<ExitCodeInfo>
				{
					new ExitCodeInfo((int) ErrorCode.Success, ShellSR.ErrorCodesSuccess),
					new ExitCodeInfo((int) ErrorCode.UnitTestsFailed, ShellSR.ErrorCodesFailed),
					new ExitCodeInfo((int) ErrorCode.CtrlBreak, ShellSR.ErrorCodesCtrlBreak),
					new ExitCodeInfo((int) ErrorCode.UnhandledException, ShellSR.ErrorCodesUnhandledException),
					new ExitCodeInfo((int) ErrorCode.TrialExpired, ShellSR.ErrorCodesTrialExpired),
					new ExitCodeInfo((int) ErrorCode.UsageError, ShellSR.ErrorCodesUsageError),
					new ExitCodeInfo((int) ErrorCode.ArgumentsError, ShellSR.ErrorCodesIllegalArgumentDuplication),
					new ExitCodeInfo((int) ErrorCode.UnitTestsReportError, ConsoleSR.ErrorCodesFailedToCreateReport),
					new ExitCodeInfo((int) ErrorCode.UnitTestsParameterError, ConsoleSR.ErrorCodesNoUnitTests),
					new ExitCodeInfo((int) ErrorCode.UnitTestsFailInstallation, ConsoleSR.ErrorCodesExecutionError),
					new ExitCodeInfo((int) ErrorCode.ConnectToServerFailed, ConsoleSR.ErrorCodesServerConnectionFail),
					new ExitCodeInfo((int) ErrorCode.IOError, ConsoleSR.ErrorCodesIOError)
				};

			return result;
		}

		protected override int DoWorkInternal(ICommandLine commandline)
		{
			// The existing-report check runs before connecting, so without rewritereport the
			// command fails before any test or installation work.
			if (!string.IsNullOrEmpty(_strOutputFile))
			{
				if (File.Exists(_strOutputFile) && !_override)
				{
					throw new CommandLineException((int) ErrorCode.UnitTestsReportError,
						string.Format(sr.OverwriteReportParamMessage, _strOutputFile, "rewritereport"));
				}
			}

			CheckConnection();

			if (_installFramework)
			{
				Install();
			}
			else if (!IsTSQLFrameworkInstalled())
			{
				throw new CommandLineException((int) ErrorCode.UnitTestsParameterError,
					sr.tSqlFrameworkIsNotInstalled);
			}

			// Null is possible when a class filter was given but GetFramework found no framework,
			// and the branch below then reports it as "no tests for the given class".
			var fullTestList = GetTests();

			if (fullTestList == null || fullTestList.Count == 0)
			{
				if (!string.IsNullOrEmpty(_strClass))
				{
					throw new CommandLineException((int) ErrorCode.UnitTestsParameterError,
						sr.NoTestDetectedForGivenClassMessage);
				}

				throw new CommandLineException((int) ErrorCode.UnitTestsParameterError,
					sr.NoTestDetectedUnitTestsMessage);
			}
			else
			{
				Execute(fullTestList);

				// Uninstalling happens after the run, so the framework is removed even if tests
				// failed; the report comes from _report and is unaffected.
				if (_uninstallFramework)
				{
					Uninstall();
				}

				if (!string.IsNullOrEmpty(_strOutputFile))
				{
					// The report is saved before the failure checks below, so a run with failing
					// tests still leaves a report file.
					SaveReport();
				}

				// Checks go in order: test failures, then missing classes, then missing tests. All
				// share the UnitTestsFailed code, so only the message tells them apart.
				if (HasTestFailures())
				{
					throw new CommandLineException((int) ErrorCode.UnitTestsFailed, sr.FailedUnitTestsMessage);
				}

				if (_missingClasses)
				{
					throw new CommandLineException((int) ErrorCode.UnitTestsFailed, sr.MissingClassesMessage);
				}

				if (_missingUnitTests)
				{
					throw new CommandLineException((int) ErrorCode.UnitTestsFailed, sr.MissingUnitTestsMessage);
				}
			}

			return (int) ErrorCode.Success;
		}

		/// <summary>
		/// Only Failed and Error count as failures. A suite holding one Succeeded and one Aborted
		/// case returns false, as do NotExecuted cases.
		/// </summary>
		private bool HasTestFailures()
		{
			foreach (var suite in _report)
			{
				foreach (var test in suite.Value)
				{
					if ((test.Status == TestStatus.Failed) || (test.Status == TestStatus.Error))
					{
						return true;
					}
				}
			}

			return false;
		}

		#endregion

		#region Utility Methods

		private void WriteEmptyLine()
		{
			WriteMessage(Environment.NewLine);
		}

		#endregion

		#region Data Services

		private bool IsTSQLFrameworkInstalled()
		{
			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.StartOperationUnitTests,
				sr.ChecktSqlFrameworkIsInstalled));
			var result = ServiceManager.GetService<ITestSupportService>().GetFramework(ConnectionSupport, ConnectionSupport.Database) != null;
			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.EndOperationUnitTests,
				sr.ChecktSqlFrameworkIsInstalled));

			return result;
		}

		/// <summary>
		/// The progress handler prints percentages while installing and is detached on both the
		/// error and the success path.
		/// </summary>
		private void Install()
		{
			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.StartOperationUnitTests,
				sr.InstallFrameworkUnitTestsOperation));

			var repositoryManager = ServiceManager.GetService<ITestSupportService>();
			SimpleProgress progress = new SimpleProgress();
			EventHandler<Devart.Shell.ProgressEventArgs> percentageHandler = Progressing;
			progress.ProgressChanged += percentageHandler;
			RepositoryResult repoResult = repositoryManager.InstallFramework(ConnectionSupport, ConnectionSupport.Database, progress);
			if (repoResult.IsError)
			{
				progress.ProgressChanged -= percentageHandler;
				string description = sr.InstallTestFrameworkFailedDescription;

				// For a database error, ErrorText is used when it is present, otherwise the
				// exception message; any other error keeps the exception as the inner exception.
				if (repoResult.Exception is DbException)
				{
					description = !string.IsNullOrEmpty(repoResult.ErrorText)
						? repoResult.ErrorText
						: repoResult.Exception == null ? description : repoResult.Exception.Message;

					throw new CommandLineException((int) ErrorCode.UnitTestsFailInstallation, description);
				}
				else
				{
					throw new CommandLineException((int) ErrorCode.UnitTestsFailInstallation, repoResult.Exception.Message,
						repoResult.Exception);
				}
			}
			else
			{
				WriteMessage(sr.InstalltSQLtFrameworkSuccessMessage);
			}

			progress.ProgressChanged -= percentageHandler;

			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.EndOperationUnitTests,
				sr.InstallFrameworkUnitTestsOperation));
		}

		/// <summary>
		/// Unlike Install, no progress handler is attached here.
		/// </summary>
		private void Uninstall()
		{
			WriteEmptyLine();
			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.StartOperationUnitTests,
				sr.UnInstallFrameworkUnitTestsOperation));

			var repositoryManager = ServiceManager.GetService<ITestSupportService>();
			SimpleProgress progress = new SimpleProgress();

			var repoResult = repositoryManager.UninstallFramework(ConnectionSupport, ConnectionSupport.Database, progress);
			if (repoResult.IsError)
			{
				// A DbException is not rethrown, so the command goes on to save the report and
				// check results; other errors end the run with UnitTestsFailInstallation.
				if (!(repoResult.Exception is DbException))
				{
					throw new CommandLineException((int) ErrorCode.UnitTestsFailInstallation, repoResult.Exception.Message,
						repoResult.Exception);
				}
			}
			else
			{
				WriteMessage(sr.UnInstalltSQLtFrameworkSuccessMessage);
			}

			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.EndOperationUnitTests,
				sr.UnInstallFrameworkUnitTestsOperation));
		}

		/// <summary>
		/// For class "Sales, hr", the names are split on commas and trimmed to "Sales" and "hr". If
		/// only Sales matches (ignoring case), its tests are collected. For "hr", one empty line
		/// and a ClassNotFound message are written and _missingClasses is set, and the run
		/// continues. A class listed twice contributes its tests twice.
		/// </summary>
		private IList<IDbObjectModel> GetTests()
		{
			IList<IDbObjectModel> fullTestList = null;
			try
			{
				var repositoryManager = ServiceManager.GetService<ITestSupportService>();
				if (!string.IsNullOrEmpty(_strClass))
				{
					if (repositoryManager.GetFramework(ConnectionSupport, ConnectionSupport.Database) != null)
					{
						var allClasses = repositoryManager.GetTests(ConnectionSupport, ConnectionSupport.Database);
						var selectedClasses = _strClass.Split(',').Select(t => t.Trim());
						fullTestList = new List<IDbObjectModel>();

						var nl = false;
						foreach (var selClass in selectedClasses)
						{
							var found = false;
							for (var j = 0; j < allClasses.Count; j++)
							{
								if (string.Compare(allClasses[j].Name, selClass, true) == 0)
								{
									found = true;
									fullTestList.AddRange(repositoryManager.GetTestObjects(ConnectionSupport, ConnectionSupport.Database, selClass).ToArray());
									break;
								}
							}
							if (!found)
							{
								if (!nl)
								{
									WriteEmptyLine();
									nl = true;
								}

								_missingClasses = true;
								WriteCategoryLine(ErrorCategory.UtestError, string.Format(CultureInfo.CurrentCulture,
									sr.ClassNotFound, selClass));
							}
						}
					}
				}
				else
				{
					fullTestList = repositoryManager.GetTestObjects(ConnectionSupport, ConnectionSupport.Database);
				}
			}
			catch (Exception ex)
			{
				throw new CommandLineException((int) ErrorCode.UnitTestsFailInstallation, ex.Message, ex);
			}

			return fullTestList;
		}

		private void Execute(IList<IDbObjectModel> testList)
		{
			// Reset on every run, because it is set only from the name filter below.
			_missingUnitTests = false;
			WriteEmptyLine();
			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.StartOperationUnitTests,
				sr.RunTestsUnitTestsOperation));
			try
			{
				_report.Clear();

				var manager = ServiceManager.GetService<ITestRunner>();

				WriteMessage(Environment.NewLine);
				WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.TestsFoundInDatabaseMessage,
					ConnectionSupport.Database));
				foreach (var model in testList)
				{
					WriteMessage("'" + model.Parent.Name + "'.'" + model.Name + "'");
				}

				// The handler must be attached before RunTests so that TestChanged sees every
				// completed case.
				manager.AddTestCompletedHandler(TestChanged);

				WriteMessage(Environment.NewLine);
				// Each name in _testNames carries the "test " prefix added in ReadOption, so
				// utests "Adds" matches a model named "Test Adds", ignoring case.
				if (_testNames.Count > 0)
				{
					List<IDbObjectModel> filteredList = new List<IDbObjectModel>();
					foreach (var test in _testNames)
					{
						if (IsTestExists(testList, test, out var findTests))
						{
							filteredList.AddRange(findTests);
						}
						else
						{
							_missingUnitTests = true;
							// Only for the message, the prefix is removed so that the user sees
							// the name as typed: "test Adds" becomes "Adds".
							var testname = !string.IsNullOrEmpty(test) && test.StartsWith("test ")
								? test.Substring("test ".Length)
								: test;
							WriteCategoryLine(ErrorCategory.UtestError,
								string.Format(CultureInfo.CurrentCulture, sr.TestNotFound, testname));
						}
					}

					if (filteredList.Count > 0)
					{
						// The header goes to the console only when no report file was requested,
						// matching TestChanged's per-test output.
						if (string.IsNullOrEmpty(_strOutputFile))
						{
							WriteMessage(sr.TestsRunAgainstDatabaseMessage);
						}
						manager.RunTests(filteredList);
					}
					else
					{
						throw new CommandLineException((int)ErrorCode.UnitTestsParameterError,
														sr.NoSpecifiedTestDetectedUnitTestsMessage);
					}
				}
				else
				{
					if (string.IsNullOrEmpty(_strOutputFile))
					{
						WriteMessage(sr.TestsRunAgainstDatabaseMessage);
					}
					manager.RunTests(testList);
				}

				manager.RemoveTestCompletedHandler(TestChanged);
			}
			catch (Exception ex)
			{
				throw new CommandLineException((int) ErrorCode.UnitTestsFailInstallation, ex.Message, ex);
			}

			WriteEmptyLine();
			WriteMessage(string.Format(CultureInfo.CurrentCulture, sr.EndOperationUnitTests,
				sr.RunTestsUnitTestsOperation));
		}

		/// <summary>
		/// JUnit uses SaveReport and MsTest uses SaveFormattedReport. IO failures give exit code
		/// IOError and any other failure gives UnhandledException.
		/// </summary>
		private void SaveReport()
		{
			var writersFactory = new ReportWriter();

			try
			{
				switch (_reportFormat)
				{
					case ReportFormat.JUnit:
						writersFactory.SaveReport(_report, _strOutputFile);
						break;
					case ReportFormat.MsTest:
						writersFactory.SaveFormattedReport(_report, _strOutputFile);
						break;
					default:
						throw new InvalidOperationException("Unknown report format.");
				}

				WriteMessage("Report saved to '" + _strOutputFile + "'");
			}
			catch (IOException ex)
			{
				throw new CommandLineException((int) ErrorCode.IOError, ex.Message, ex);
			}
			catch (Exception ex)
			{
				throw new CommandLineException((int) ErrorCode.UnhandledException, ex.Message, ex);
			}
		}

		/// <summary>
		/// Groups each completed case under its suite, creating the list on a suite's first case;
		/// the status line is printed only when no report file is being written.
		/// </summary>
		private void TestChanged(object sender, TestResultEventArgs e)
		{
			if (_report.TryGetValue(e.GetTestSuite(), out var list))
			{
				list.Add(e.GetTestCase());
			}
			else
			{
				_report.Add(e.GetTestSuite(), new List<TestCase> {e.GetTestCase()});
			}

			if(string.IsNullOrEmpty(_strOutputFile))
				WriteMessage(string.Format("'{0}'.'{1}' : '{2}'", e.GetTestSuite().Name, e.GetTestCase().Name, e.GetTestCase().Status));
		}

		#endregion

		#region Cmd options

		public override void ReadOption(string argument, ICommandLineOption option)
		{
			// Option names are lowercased, so matching in the switch ignores case; devops options
			// are left to devopsValidator.
			var optionName = option.Name.ToLowerInvariant();
			if (devopsValidator.IsDevopsOption(option))
			{
				return;
			}

			ValidateOption(argument, optionName);

			switch (optionName)
			{
				case "install_tsqlt":
					// ConvertToBool returns null for a value it cannot read, and this is reported
					// as an unknown switch with the option's original name.
					bool? install = ConvertToBool(option.Value);
					if (!install.HasValue)
					{
						throw new CommandLineUsageException(
							string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineUnknownSwitch, option.Name));
					}

					_installFramework = install.Value;
					break;

				case "uninstall_tsqlt":
					bool? uninstall = ConvertToBool(option.Value);
					if (!uninstall.HasValue)
					{
						throw new CommandLineUsageException(
							string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineUnknownSwitch, option.Name));
					}
					_uninstallFramework = uninstall.Value;
					break;

				case "rewritereport":

					bool? overwrite = ConvertToBool(option.Value);
					if (!overwrite.HasValue)
					{
						throw new CommandLineUsageException(
							string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineUnknownSwitch, option.Name));
					}

					_override = overwrite.Value;
					break;

				case "class":
					_strClass = option.Value;
					break;

				case "utests":
					if (!string.IsNullOrEmpty(option.Value))
					{
						// "a, test b" becomes {"test a", "test b"}. TrimStart removes only leading
						// spaces, so trailing spaces stay in the name. An empty value keeps the
						// previous set.
						_testNames = new HashSet<string>(option.Value.Split(',').Select(x => x.TrimStart()).Select(x => (x.StartsWith("test ") ? x : ("test " + x))), StringComparer.OrdinalIgnoreCase);
					}
					break;
				case "outreport":
					_strOutputFile = option.Value;
					if (_reportFormat != null)
					{
						break;
					}

					// The extension comparison is case-sensitive, so "out.trx" selects MsTest,
					// while "out.TRX" and any other extension fall back to JUnit.
					if (Path.GetExtension(_strOutputFile) == ".trx")
					{
						_reportFormat = ReportFormat.MsTest;
					}
					else if (Path.GetExtension(_strOutputFile) == ".xml")
					{
						_reportFormat = ReportFormat.JUnit;
					}
					else
					{
						_reportFormat = ReportFormat.JUnit;
					}

					break;
				case "reportformat":
					ReportFormat reportFormat;
					// Parsing ignores case, so "junit" and "MSTEST" are accepted.
					if (Enum.TryParse(option.Value, true, out reportFormat))
					{
						_reportFormat = reportFormat;
					}
					else
					{
						throw new CommandLineUsageException($"Unexpected format. It can be either '{Enum.GetName(typeof(ReportFormat), ReportFormat.JUnit)}' or '{Enum.GetName(typeof(ReportFormat), ReportFormat.MsTest)}'.");
					}

					break;
				default:
					base.ReadOption(argument, option);
					break;
			}
		}

		public override string GetSamples(string command, string commandArgument,
			CommandLineOutputFormatType format)
		{
			// Own samples are returned only for the bare testsupport command; argument-specific
			// samples come from the base class.
			if (!string.IsNullOrEmpty(commandArgument))
			{
				return base.GetSamples(command, commandArgument, format);
			}

			if (command == "testsupport")
			{
				return FormatSamples(sr.TestSupportSamples, format);
			}

			return base.GetSamples(command, commandArgument, format);
		}

		/// <summary>
		/// The match ignores case; findTests is a deferred query that Count enumerates here and the
		/// caller's AddRange enumerates again.
		/// </summary>
		private static bool IsTestExists(IList<IDbObjectModel> testList, string test, out IEnumerable<IDbObjectModel> findTests)
		{
			findTests = testList.Where(t => string.Equals(t.Name, test, StringComparison.OrdinalIgnoreCase));
			if (findTests == null)
			{
				return false;
			}

			return findTests.Count() > 0;
		}

		#endregion

		private void Progressing(object _, Devart.Shell.ProgressEventArgs e)
		{
			// Prints the install label followed by the percentage, for example "… 40%", under the
			// key "TestSupportProgess".
			WriteProgressMessage(sr.InstallingTestFramework + " " + e.Progress + "%", "TestSupportProgess");
		}
	}
}

namespace Devart.SytaTor.TestSupport.SqlServer
{
	#region Report Format
	/// <summary>
	/// When outreport is given without reportformat, JUnit is chosen unless the file ends in
	/// ".trx".
	/// </summary>
	internal enum ReportFormat
	{
		JUnit,
		MsTest
	}

	#endregion
}
