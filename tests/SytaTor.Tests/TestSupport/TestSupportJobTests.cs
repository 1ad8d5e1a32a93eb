/*
 * Checks the unit test support through the command-line host. The testsupport verb is run through
 * TestSupportFiles.Run, and its exit code, its output and the command log of a copied data file
 * are checked. The other tests run the host with /? only to load services, then call
 * ITestSupportService and ITestRunner inside the delegate. The runner tests call the runner's
 * private start, execute and end steps in order through RunAfterTheLicenceCheck. One test checks
 * that RunTests itself throws LicenseException before any event fires. The log records every
 * command sent, so the tests can assert which queries ran and in what order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DatabaseServices;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Xunit;

namespace SytaTor.Tests.TestSupport
{
	/// <summary>
	/// The unit test support (028) as the command-line host loads it, on the SQL Server stand-in:
	/// the testsupport verb, the test runner, the listing of databases, classes and tests, and the
	/// framework scripts. The runner's licence check refuses in this build (no licence), so the
	/// runner's own results are read from the code that runs after that check.
	/// </summary>
	[Collection("ServiceManager")]
	public class TestSupportJobTests
	{
		/// <summary>
		/// Builds a new DataConnection on each call, so every test gets its own connection support.
		/// </summary>
		private static IDataConnectionSupport Connect(string dataFile)
		{
			return new DataConnection(new DataConnectionModel(Constants.SqlProviderId, TestSupportFiles.ConnectionString(dataFile))).ConnectionSupport;
		}

		[Fact]
		public void VerbListsTheTestsThenStopsAtTheRunnersLicenceCheck()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			// The report path sits next to the copied data file, and its absence after the run
			// shows no report was written.
			string report = Path.Combine(Path.GetDirectoryName(dataFile), "report.xml");

			int exitCode = TestSupportFiles.Run(new[] { "/testsupport", "/connection:\"" + TestSupportFiles.ConnectionString(dataFile) + "\"", "/outreport:" + report }, out string output, out string error);

			// The tests are listed, since both names appear in the output and the log holds the
			// FROM tSQLt.Tests query, but the exit code is UnitTestsFailInstallation and no
			// RunWithXmlResults command is ever sent.
			Assert.Equal((int)ErrorCode.UnitTestsFailInstallation, exitCode);
			Assert.Contains("'SampleTests'.'test AddNumbers adds two numbers'", output);
			Assert.Contains("'SampleTests'.'test AddNumbers subtracts'", output);
			Assert.Contains("licence", error);
			Assert.False(File.Exists(report));
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			Assert.Contains(log, c => c.Contains("FROM tSQLt.Tests"));
			Assert.DoesNotContain(log, c => c.Contains("RunWithXmlResults"));
		}

		[Fact]
		public void VerbHelpShowsItsOptionsExitCodesAndSamples()
		{
			int exitCode = TestSupportFiles.Run(new[] { "/testsupport", "/?" }, out string output, out string error);

			Assert.Equal(0, exitCode);
			foreach (string option in new[] { "/connection", "/install_tsqlt", "/uninstall_tsqlt", "/class", "/utests", "/outreport", "/reportformat", "/rewritereport" })
			{
				Assert.Contains(option, output);
			}
			// The help lists the numeric exit codes, so the value of UnitTestsReportError must
			// appear in it.
			Assert.Contains(((int)ErrorCode.UnitTestsReportError).ToString(), output);
			Assert.Contains("sytatorsqlcmd /testsupport /connection:", output);
		}

		[Fact]
		public void ExistingReportWithoutRewriteReportStopsBeforeConnecting()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			string report = Path.Combine(Path.GetDirectoryName(dataFile), "report.trx");
			// An existing report file without /rewritereport makes the verb fail with
			// UnitTestsReportError; the empty log shows that no command reached the data file.
			File.WriteAllText(report, "old");

			int exitCode = TestSupportFiles.Run(new[] { "/testsupport", "/connection:\"" + TestSupportFiles.ConnectionString(dataFile) + "\"", "/outreport:" + report }, out string output, out string error);

			Assert.Equal((int)ErrorCode.UnitTestsReportError, exitCode);
			Assert.Contains("rewritereport", error);
			Assert.Empty(TestSupportFiles.ReadLog(dataFile));
		}

		[Fact]
		public void DatabaseWithoutTheFrameworkIsAParameterError()
		{
			// This data file has no framework installed, which gives UnitTestsParameterError with
			// a "not installed" message.
			string dataFile = TestSupportFiles.Copy("noframework.standin");

			int exitCode = TestSupportFiles.Run(new[] { "/testsupport", "/connection:\"" + TestSupportFiles.ConnectionString(dataFile) + "\"" }, out string output, out string error);

			Assert.Equal((int)ErrorCode.UnitTestsParameterError, exitCode);
			Assert.Contains("not installed", error);
		}

		[Fact]
		public void MissingClassIsReportedAndLeavesNoTests()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");

			// A /class value naming no existing class fails with UnitTestsParameterError and
			// prints an error line to standard output.
			int exitCode = TestSupportFiles.Run(new[] { "/testsupport", "/connection:\"" + TestSupportFiles.ConnectionString(dataFile) + "\"", "/class:NoSuchClass" }, out string output, out string error);

			Assert.Equal((int)ErrorCode.UnitTestsParameterError, exitCode);
			Assert.Contains("Error: The test class 'NoSuchClass' was not found.", output);
		}

		[Fact]
		public void ListingReadsTheFrameworkVersionTheClassAndItsTests()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			FrameworkInfo framework = null;
			IList<IDbObjectModel> classes = null, tests = null;

			TestSupportFiles.Run(new[] { "/?" }, out string output, out string error, delegate
			{
				ITestSupportService service = ServiceManager.GetService<ITestSupportService>();
				IDataConnectionSupport connection = Connect(dataFile);
				// All three calls use the same connection and database name, and each returns
				// objects linked by their Parent references.
				framework = service.GetFramework(connection, "SampleDb");
				classes = service.GetTests(connection, "SampleDb");
				tests = service.GetTestObjects(connection, "SampleDb");
			});

			Assert.Equal(new Version(1, 0, 0, 1), framework.TsqltVersion);
			Assert.Equal(new[] { "SampleTests" }, classes.Select(c => c.Name));
			Assert.Equal(new[] { "test AddNumbers adds two numbers", "test AddNumbers subtracts" }, tests.Select(t => t.Name));
			foreach (IDbObjectModel test in tests)
			{
				Assert.Equal(DbObjectType.Procedure, test.Type);
				// Object identity ties each test to the returned class, and the class to the
				// returned framework object.
				Assert.Same(classes[0], test.Parent.Object);
				Assert.Same(framework, test.Parent.Object.Parent.Object);
			}
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			// One read of the classes and one of the tests: the tests of every class come at once.
			Assert.Single(log, c => c.Contains("FROM tSQLt.TestClasses"));
			Assert.Single(log, c => c.Contains("FROM tSQLt.Tests"));
		}

		/// <summary>
		/// What RunTests does once its licence check has passed: the start event, then per test
		/// the executing and completed events, then the end event.
		/// </summary>
		private static void RunAfterTheLicenceCheck(ITestRunner runner, IList<IDbObjectModel> tests)
		{
			// The runner's private members are found on its runtime type, since ITestRunner
			// exposes none of them.
			Type type = runner.GetType();
			// Gives the runner a fresh CancellationTokenSource before its steps run; it is set
			// back to null at the end.
			type.GetField("_cancellationTokenSource", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(runner, new CancellationTokenSource());
			BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			type.GetMethod("OnStarting", flags).Invoke(runner, new object[] { tests });
			// The Execute overload is picked by its single IEnumerable<IDbObjectModel> parameter,
			// so only that signature matches.
			type.GetMethod("Execute", flags, null, new[] { typeof(IEnumerable<IDbObjectModel>) }, null).Invoke(runner, new object[] { tests });
			type.GetMethod("OnEnded", flags).Invoke(runner, new object[] { tests });
			type.GetField("_cancellationTokenSource", flags).SetValue(runner, null);
		}

		[Fact]
		public void RunnerReportsSucceededAndFailedTests()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			var events = new List<string>();
			var results = new List<TestResultEventArgs>();

			TestSupportFiles.Run(new[] { "/?" }, out string output, out string error, delegate
			{
				IList<IDbObjectModel> tests = ServiceManager.GetService<ITestSupportService>().GetTestObjects(Connect(dataFile), "SampleDb");
				ITestRunner runner = ServiceManager.GetService<ITestRunner>();
				// Each handler adds a line to the event list; the start line includes the model
				// count, which is 2 for the two listed tests.
				runner.AddTestRunHandler((sender, e) => events.Add("start " + e.GetModels().Count()));
				runner.AddTestCaseHandler((sender, e) => events.Add("executing " + e.Test.Name));
				runner.AddTestCompletedHandler((sender, e) => { events.Add("completed " + e.Test.Name); results.Add(e); });
				runner.AddRunStateHandler((sender, e) => events.Add("end"));
				RunAfterTheLicenceCheck(runner, tests);
			});

			// Events arrive in a fixed order: one start, then executing and completed for each
			// test in list order, then one end.
			Assert.Equal(new[]
			{
				"start 2",
				"executing test AddNumbers adds two numbers", "completed test AddNumbers adds two numbers",
				"executing test AddNumbers subtracts", "completed test AddNumbers subtracts",
				"end"
			}, events);
			Assert.Equal(TestStatus.Succeeded, results[0].GetTestCase().Status);
			Assert.Equal(TestStatus.Failed, results[1].GetTestCase().Status);
			// The failed test keeps the assertion message returned by the framework.
			Assert.Equal("AddNumbers(5, 3) is not 2.", results[1].GetTestCase().Message);
			// Both results come from the same class, so their suites compare equal.
			Assert.Equal(results[0].GetTestSuite(), results[1].GetTestSuite());
			// Each test gets its own RunWithXmlResults call, naming the database and the test in
			// [class].[test] form.
			Assert.Equal(new[]
			{
				"EXEC [SampleDb].tSQLt.RunWithXmlResults N'[SampleTests].[test AddNumbers adds two numbers]'",
				"EXEC [SampleDb].tSQLt.RunWithXmlResults N'[SampleTests].[test AddNumbers subtracts]'"
			}, TestSupportFiles.ReadLog(dataFile).Where(c => c.Contains("RunWithXmlResults")));
		}

		[Fact]
		public void RunnerGivesAnErrorForEachTestOfAConnectionThatFails()
		{
			// A fresh GUID names a file that does not exist, so every connection attempt made
			// through it fails.
			string missing = Path.Combine(Path.GetTempPath(), "sytator-no-such-" + Guid.NewGuid().ToString("N") + ".standin");
			var results = new List<TestResultEventArgs>();

			TestSupportFiles.Run(new[] { "/?" }, out string output, out string error, delegate
			{
				ILocation location = new ServerLocation(Connect(missing));
				var tests = new List<IDbObjectModel>();
				foreach (string name in new[] { "test one", "test two" })
				{
					// Without a working connection nothing can be listed, so the test models are
					// built by hand with a schema-then-database parent chain.
					tests.Add(new SqlProcedureModel(new ObjectModelName(null), location)
					{
						Name = name,
						Parent = new DbObjectReference { Name = "SampleTests", ObjectType = DbObjectType.Schema, Parent = new DbObjectReference { Name = "SampleDb", ObjectType = DbObjectType.Database } }
					});
				}
				ITestRunner runner = ServiceManager.GetService<ITestRunner>();
				runner.AddTestCompletedHandler((sender, e) => results.Add(e));
				RunAfterTheLicenceCheck(runner, tests);
			});

			Assert.Equal(2, results.Count);
			// A failing connection still produces one completed event per test, each with status
			// Error and a "not found" message.
			Assert.All(results, r => Assert.Equal(TestStatus.Error, r.GetTestCase().Status));
			Assert.All(results, r => Assert.Contains("not found", r.GetTestCase().Message));
		}

		[Fact]
		public void RunnerSendsNothingWithoutALicence()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			Exception refusal = null;
			bool started = false;

			TestSupportFiles.Run(new[] { "/?" }, out string output, out string error, delegate
			{
				IList<IDbObjectModel> tests = ServiceManager.GetService<ITestSupportService>().GetTestObjects(Connect(dataFile), "SampleDb");
				ITestRunner runner = ServiceManager.GetService<ITestRunner>();
				runner.AddTestRunHandler((sender, e) => started = true);
				// Record.Exception captures the throw, and started staying false shows the refusal
				// comes before the start event.
				refusal = Record.Exception(() => runner.RunTests(tests));
			});

			Assert.IsType<LicenseException>(refusal);
			Assert.False(started);
			Assert.DoesNotContain(TestSupportFiles.ReadLog(dataFile), c => c.Contains("RunWithXmlResults"));
		}

		[Fact]
		public void InstallCreateClassAndAddTestSendTheirScripts()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			RepositoryResult install = null, createClass = null;
			RepositoryResult<IDbObjectModel> addTest = null;
			var progress = new List<long>();

			TestSupportFiles.Run(new[] { "/?" }, out string output, out string error, delegate
			{
				ITestSupportService service = ServiceManager.GetService<ITestSupportService>();
				IDataConnectionSupport connection = Connect(dataFile);
				// The connection is opened explicitly before the three service calls below use it.
				connection.Open();
				SimpleProgress installProgress = new SimpleProgress();
				// Every progress value is recorded; only the last one is asserted, and it must be
				// 100.
				installProgress.ProgressChanged += (sender, e) => progress.Add(e.Progress);
				install = service.InstallFramework(connection, "SampleDb", installProgress);
				createClass = service.CreateTestClass(connection, "SampleDb", "NewTests", null);
				addTest = service.AddTest(connection, "SampleDb", "NewTests", "it works", null);
			});

			Assert.False(install.IsError, install.ErrorText);
			Assert.False(createClass.IsError, createClass.ErrorText);
			Assert.False(addTest.IsError, addTest.ErrorText);
			// AddTest puts "test " in front of the given name "it works" and places the new test
			// under the NewTests class.
			Assert.Equal("test it works", addTest.Value.Name);
			Assert.Equal("NewTests", addTest.Value.Parent.Name);
			Assert.Equal(100, progress.Last());
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			// This locates the batch that starts with the CLR comment; the asserts then fix the
			// batches around it. If the batch were absent, FindIndex would return -1 and log[first
			// - 1] would throw.
			int first = log.FindIndex(c => c.StartsWith("-- Lets the server run CLR code", StringComparison.Ordinal));
			Assert.Equal("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED", log[first - 1]);
			Assert.Equal("RECONFIGURE;", log[first + 1]);
			Assert.Contains("SET TRUSTWORTHY ON", log[first + 2]);
			Assert.Contains(log, c => c.StartsWith("CREATE FUNCTION tSQLt.Info()", StringComparison.Ordinal));
			// The Test Manager sends RenameClass quoted names ([name]); the shipped procedure unquotes them.
			Assert.Contains(log, c => c.StartsWith("CREATE PROCEDURE tSQLt.RenameClass", StringComparison.Ordinal) && c.Contains("@SchemaName = PARSENAME(@SchemaName, 1), @NewSchemaName = PARSENAME(@NewSchemaName, 1)"));
			// The RunWithXmlResults procedure is created later in the install than the CLR setup
			// batch.
			Assert.True(log.FindIndex(c => c.StartsWith("CREATE PROCEDURE tSQLt.RunWithXmlResults", StringComparison.Ordinal)) > first);
			// NewTestClass is sent only after a SCHEMA_ID check, so it runs only if the schema
			// does not exist yet.
			Assert.Contains("IF SCHEMA_ID(N'NewTests') IS NULL EXEC tSQLt.NewTestClass @ClassName=N'NewTests';", log);
			Assert.Contains(log, c => c.Contains("CREATE PROCEDURE [NewTests].[test it works]"));
			// The framework version shipped in the scripts must itself be one that SupportsVersion
			// accepts.
			Assert.True(ScriptLoader.SupportsVersion(ScriptLoader.FrameworkVersion));
		}
	}
}
