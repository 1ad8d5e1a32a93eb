/*
 * Helpers for tSQLt unit tests, which are stored procedures whose names start with "test". They
 * check and add the name prefix, build a script template for a new test, and open a test for
 * editing. They also run all tests of a database or of one test class, read a connection's objects
 * again, and remove the framework. The run methods fetch test objects through ITestSupportService
 * and hand them to ITestRunner. Several are async void, so callers cannot await them.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Wizards;
using Constants = Devart.SytaTor.Constants;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace DatabaseServices
{
    internal static class ObjectExplorerRefresher
    {
        /// <summary>
        /// A case-sensitive ordinal prefix check. "testAdds" and "test Adds" match, while
        /// "TestAdds" and null do not.
        /// </summary>
        private static bool IsTestName(string name)
        {
            return !string.IsNullOrEmpty(name) && name.StartsWith("test", StringComparison.Ordinal);
        }

        private static bool IsTestProcedure(IDbObjectModel testProcedure)
        {
            return testProcedure != null && testProcedure.Type == DbObjectType.Procedure && IsTestName(testProcedure.Name);
        }

        /// <summary>
        /// Removes the prefix and any whitespace after it, so "test  Adds" becomes "Adds". Other
        /// names come back as given.
        /// </summary>
        private static string CleanTestPrefix(string testName)
        {
            if (!IsTestName(testName))
                return testName;

            var cleanName = testName.Substring("test".Length);

            return cleanName.TrimStart();
        }

        /// <summary>
        /// Unlike CleanTestPrefix, this keeps the whitespace after the prefix, so "test Adds" gives
        /// " Adds". Names of objects that are not test procedures come back whole.
        /// </summary>
        public static string GetTestNameWithoutPrefix(IDbObjectModel testProcedure)
        {
            if (!IsTestProcedure(testProcedure))
                return testProcedure.Name;

            return testProcedure.Name.Substring("test".Length);
        }

        /// <summary>
        /// Adds the prefix with a space when it is missing, so "Adds" gives "test Adds", while
        /// "testAdds" stays as it is.
        /// </summary>
        public static string CorrectTestName(string name)
        {
            if (!IsTestName(name))
                return string.Format("{0} {1}", "test", name);
            return name;
        }

        public static async void AlterTest(IDbObjectModel test)
        {
            // Returns without opening anything when the test support service says the test cannot
            // run.
            if (!await ServiceManager.GetService<ITestSupportService>().CanRunTestAsync(test))
                return;

            var support = test.Location.FindConnectionSupport();
            var transformer = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDbObjectTransformer>();
            // The model is turned into a database object for the connection's server before the
            // SQL editor opens it.
            var dbObject = transformer.ToDbObjectFromModel(test, support.ServerInformation);

            var openEditorProvider = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IOpenDocumentProvider>();

            await openEditorProvider.OpenSqlDocumentAsync(dbObject, support.DataConnectionModel, test.GetDatabaseName());
        }

        /// <summary>
        /// Doubles closing brackets so a name stays inside its [ ] quoting: "a]b" becomes "a]]b".
        /// Null stays null, which string.Format prints as empty.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name?.Replace("]", "]]");
        }

        [SuppressMessage("ReSharper", "StringLiteralTypo")]
        public static string GetNewTestScript(bool create, string database, string schema, string testName)
        {
            // Chooses between creating a new procedure and replacing an existing one. The test
            // name goes through CorrectTestName, so the procedure always has the prefix: with
            // create, schema "Orders" and name "Totals", the script reads CREATE PROCEDURE
            // [Orders].[test Totals].
            var createOrAlter = create ? "CREATE" : "ALTER";

            return string.Format(CultureInfo.InvariantCulture, @"
USE [{0}];
GO
SET ANSI_NULLS ON
GO
SET QUOTED_IDENTIFIER ON
GO
--  Comments here are associated with the test.
--  For test case examples, see: http://tsqlt.org/user-guide/tsqlt-tutorial/
{1} PROCEDURE [{2}].[{3}]
AS
BEGIN
  --Assemble
  --  This section is for code that sets up the environment. It often
  --  contains calls to methods such as tSQLt.FakeTable and tSQLt.SpyProcedure
  --  along with INSERTs of relevant data.
  --  For more information, see http://tsqlt.org/user-guide/isolating-dependencies/

  --Act
  --  Execute the code under test like a stored procedure, function or view
  --  and capture the results in variables or tables.

  --Assert
  --  Compare the expected and actual values, or call tSQLt.Fail in an IF statement.
  --  Available Asserts: tSQLt.AssertEquals, tSQLt.AssertEqualsString, tSQLt.AssertEqualsTable
  --  For a complete list, see: http://tsqlt.org/user-guide/assertions/
  EXEC tSQLt.Fail 'TODO:Implement this test.'

END;",
                                 EscapeIdentifier(database),
                                 createOrAlter,
                                 EscapeIdentifier(schema),
                                 EscapeIdentifier(CorrectTestName(testName)));
        }

        public static async void RunAllTests(IDataConnectionSupport support, string database)
        {
            var service = ServiceManager.GetService<ITestSupportService>();

            // Shows progress while the tests are read and clears it once the read returns.
            ServiceManager.StatusBar.SetText(TestSupportSR.RetrievingTests);

            var tests = await service.GetTestObjectsAsync(support, database);
            ServiceManager.StatusBar.Clear();

            // A null list means the database has no framework. An empty list is still scheduled.
            if (tests == null)
                ServiceManager.Messages.ShowError(ServiceManager.MainWindow, TestSupportSR.NoFramework);
            else
            {
                var executer = ServiceManager.GetService<ITestRunner>();

                executer.ScheduleTests(tests);

                ServiceManager.Analytics?.TrackFeature("UnitTest.RunAll");
            }
        }

        public static async void RunTestClass(IDataConnectionSupport support, string database, string testClass)
        {
            var repository = ServiceManager.GetService<ITestSupportService>();
            // Checks for the framework first. If none is installed, the user gets the no-tests
            // message and nothing more is read.
            var isFrameworkInstalled = await repository.GetFrameworkAsync(support, database);

            if (isFrameworkInstalled == null)
            {
                ServiceManager.Messages.ShowError(ServiceManager.MainWindow, TestSupportSR.NoTestsToRun);
                return;
            }

            var schemas = await repository.GetTestsAsync(support, database);
            // The class must match a schema name exactly, including case. With no match, nothing
            // is scheduled.
            var schema = schemas.FirstOrDefault(s => s.Name == testClass);

            if (schema != null)
            {
                var tests = await repository.GetTestObjectsAsync(support, database, testClass);

                var executer = ServiceManager.GetService<ITestRunner>();

                executer.ScheduleTests(tests);

                ServiceManager.Analytics?.TrackFeature("UnitTest.RunTestClass");
            }
            else
                ServiceManager.Messages.ShowError(ServiceManager.MainWindow, TestSupportSR.NoTestsToRun);
        }

        /// <summary>
        /// Reads the objects of the test's connection again, so that a test just made shows in the
        /// lists that are read after this.
        /// </summary>
        public static async void Refresh(IDbObjectModel test)
        {
            var support = test.Location.FindConnectionSupport();
            if (support == null)
                return;

            try
            {
                // An exception here could not reach any caller of this async void method, so it is
                // traced instead.
                await ServiceManager.GetService<ITestSupportService>().GetObjectsAsync(support, true);
            }
            catch (Exception ex)
            {
                ServiceManager.TraceException(null, ex);
            }
        }

        public static async Task<bool> UninstallTestingFramework(IDataConnectionSupport support, string database)
        {
           // A null version means no framework is installed in the database.
           var version = await ServiceManager.GetService<ITestSupportService>().GetFrameworkAsync(support, database);

            if (version == null)
            {
                ServiceManager.Messages.ShowError(null, TestSupportSR.NoFramework);
                return false;
            }

            // Returns true only when the user confirms and the uninstall wizard ends in the
            // Successful state. A refusal or any other wizard state gives false.
            if (ServiceManager.Messages.AskQuestion(null, string.Format(TestSupportSR.ConfirmUninstall, version.TsqltVersion)))
                return new UninstallTestFrameworkWizard(support, database).Execute().State == WizardResultState.Successful;
            else
                return false;
        }

    }
}
