/*
 * Plugs SQL Server unit testing into the shell as a module. RegisterServices maps the two service
 * interfaces to their classes and RegisterCommands adds the commands. Attach binds the command
 * handlers and keeps the concrete test runner and object services for later use. In the standalone
 * IDE, Attach also arranges for the test windows to close when the shell closes. Each handler
 * takes the object, database or explorer node passed as instance, works out the connection and
 * database, and hands off to the wizards or ObjectExplorerRefresher, while the update handlers
 * decide when the run commands are shown.
 */
using System.Runtime.InteropServices;
using DatabaseServices;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Integration.Interfaces;
using Constants = Devart.SytaTor.Constants;

namespace Devart.SytaTor.TestSupport.SqlServer
{
    [Module("DBF94667-B96B-4D63-9919-187D05CBF4B8", false, Feature = "UnitTests")]
    [Guid("DBF94667-B96B-4D63-9919-187D05CBF4B8")]
    public class TestSupportModule : ModuleBase
    {
        /// <summary>
        /// Set in Attach. RunTest_Invoke schedules through this field directly, so it depends on
        /// Attach having run.
        /// </summary>
        private TestRunnerService testExecutorService;
        /// <summary>
        /// Set in Attach and disposed in Detach.
        /// </summary>
        private DatabaseObjectService testRepository;

        public override void Attach(IShellIntegration shellIntegration)
        {
            base.Attach(shellIntegration);

            RegisterCommandHandlers();

            // These casts hold because RegisterServices maps these interfaces to exactly these
            // classes. Any other registration would make them throw InvalidCastException.
            testExecutorService = (TestRunnerService)ServiceManager.GetService<ITestRunner>();
            testRepository = (DatabaseObjectService)ServiceManager.GetService<ITestSupportService>();

            // Only the standalone IDE gets the hook that closes the test windows on shutdown.
            if (ServiceManager.Shell.IdeType == IdeType.Standalone)
                ServiceManager.Shell.Closing += Shell_IdeClosing;
        }

        public override void Detach()
        {
            // Expects Attach to have set the field.
            testRepository.Dispose();
        }

        public override void RegisterServices(IServicesIntegration services)
        {
            base.RegisterServices(services);
            // The casts in Attach depend on these mappings.
            services.RegisterService<ITestRunner, TestRunnerService>();
            services.RegisterService<ITestSupportService, DatabaseObjectService>();
        }
        public override void RegisterCommands(ICommandsIntegration commands)
        {
            base.RegisterCommands(commands);

            // The group is added before the commands that name it.
            commands.AddGroup("SqlUnitTest");

            commands.Add("UnitTests", "SqlUnitTest", "Tools", TestSupportSR.UnitTests, TestSupportSR.UnitTests);
            commands.Add("InstallTestingFramework", "SqlUnitTest", "Tools", TestSupportSR.InstallTestFramework, TestSupportSR.InstallTestFramework, 10400, CommandBehaviour.RequiresDatabase | CommandBehaviour.UseDefaultConnection);
            commands.Add("UninstallTestingFramework", "SqlUnitTest", "Tools", TestSupportSR.UninstallTestFramework, TestSupportSR.UninstallTestFramework, 10405, CommandBehaviour.RequiresDatabase | CommandBehaviour.UseDefaultConnection);
            commands.Add("InstallSampleDatabase", "SqlUnitTest", "Tools", TestSupportSR.InstallSampleDatabase, TestSupportSR.InstallSampleDatabase, 10412);
            commands.Add("ManageTests", "SqlUnitTest", "Tools", TestSupportSR.ManageTests, TestSupportSR.ManageTests, 10401);
            commands.Add("AddTest", "SqlUnitTest", "Tools", TestSupportSR.AddTest, TestSupportSR.AddTest, 10402);
            // The run commands need a selected object; RunTest_Invoke ignores it unless it is a procedure.
            // Run All needs the database of the selection.
            commands.Add("RunTest", "SqlUnitTest", "Tools", TestSupportSR.RunTest, TestSupportSR.RunTest, 10403, CommandBehaviour.RequiresInstance);
            commands.Add("RunTestClass", "SqlUnitTest", "Tools", TestSupportSR.RunTestClass, TestSupportSR.RunTestClass, 10404, CommandBehaviour.RequiresInstance);
            commands.Add("RunAllTests", "SqlUnitTest", "Tools", TestSupportSR.RunAllTests, TestSupportSR.RunAllTests, 10404, CommandBehaviour.RequiresDatabase);
        }

        private void RegisterCommandHandlers()
        {
            // No invoke or update handler is bound for this command. The three run commands are
            // the only ones with update handlers.
            CommandTarget.RegisterCommandHandlers("UnitTests", "SqlUnitTest", null, null);
            CommandTarget.RegisterCommandHandlers("InstallTestingFramework", "SqlUnitTest", Install_Invoke, null);
            CommandTarget.RegisterCommandHandlers("UninstallTestingFramework", "SqlUnitTest", Uninstall_Invoke, null);
            CommandTarget.RegisterCommandHandlers("InstallSampleDatabase", "SqlUnitTest", InstallSampleDatabase_Invoke, null);
            CommandTarget.RegisterCommandHandlers("ManageTests", "SqlUnitTest", ManageTests_Invoke, null);
            CommandTarget.RegisterCommandHandlers("AddTest", "SqlUnitTest", AddTest_Invoke, null);
            CommandTarget.RegisterCommandHandlers("RunTest", "SqlUnitTest", RunTest_Invoke, RunTest_Update);
            CommandTarget.RegisterCommandHandlers("RunAllTests", "SqlUnitTest", RunAll_Invoke, RunAll_Update);
            CommandTarget.RegisterCommandHandlers("RunTestClass", "SqlUnitTest", RunTestClass_Invoke, RunTestClass_Update);
        }

        private IDataConnectionSupport GetDefaultConnection()
        {
            // Null when there is no default connection for the SQL provider.
            return ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(Constants.SqlProviderId)?.ConnectionSupport;
        }

        private void InstallSampleDatabase_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            // The license is checked only when the product info carries license data.
            if (ServiceManager.Shell.ProductInfo is ILicenseInfo licenseInfo)
                licenseInfo.ValidateLicense(true);

            // The default connection may be null here, and the wizard receives it as it is.
            InstallSampleDatabaseWizard.RunInstallSampleDatabase(GetDefaultConnection());
        }

        /// <summary>
        /// Wraps the awaitable call so a synchronous command handler can start it. Its boolean
        /// result is dropped.
        /// </summary>
        private async void UninstallFramework(IDatabase database)
        {
            await ObjectExplorerRefresher.UninstallTestingFramework(database.ConnectionSupport, database.Name);
        }

        private void Uninstall_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            if (instance is IDatabase database)
                UninstallFramework(database);

            // Success is reported right away, including for instances that are not databases and
            // before the uninstall finishes.
            status = CommandStatus.Success;
        }

        private void Install_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            // A database instance supplies its own connection. Otherwise the default connection
            // and its current database are used, and both are null when there is no default
            // connection.
            if (instance is IDatabase database)
                TestFrameworkInstallWizard.LaunchInstallWizard(database.ConnectionSupport, database.Name);
            else
            {
                var support = GetDefaultConnection();
                TestFrameworkInstallWizard.LaunchInstallWizard(support, support?.Database);
            }

            status = CommandStatus.Success;
        }

        private void ManageTests_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            // Does nothing if the Test Manager window is not found.
            var wnd = ServiceManager.Windows.FindToolWindow(ToolWindows.TestManager);
            wnd?.Show();
        }

        private void AddTest_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            // A database instance is used directly. Otherwise the database and schema are found by
            // climbing up from a node.
            var database = instance as IDatabase;
            string schema = null;

            if (database == null)
            {
                // With no node handed in, the node selected in the Database Explorer is taken.
                var node = instance as INode;
                var explorer = ServiceManager.TryGetService<IExplorerService>();
                if (node == null && explorer?.HierarchyWindow != null && explorer.HierarchyWindow.SelectedNodes.Count > 0)
                    node = explorer.HierarchyWindow.SelectedNodes[0];

                // Climbs from the node toward the root and stops after the first Database node.
                // Each Schema node on the way sets the schema, and a higher one replaces a lower
                // one. For example, a node inside schema S of database D gives schema S and
                // database D.
                while (node != null && database == null)
                {
                    if (node.NodeObject is IDbObject nodeObject)
                    {
                        if (nodeObject.ObjectType == "Schema")
                            schema = nodeObject.Name;
                        else if (nodeObject.ObjectType == "Database")
                            database = nodeObject as IDatabase;
                    }

                    node = node.ParentNode;
                }
            }

            string dbName = null;
            IDataConnectionSupport support = null;

            // If no database was found, the default SQL connection's current database is used, and
            // any schema found on the way is kept. With no default connection, both the connection
            // and the name stay null.
            if (database != null)
            {
                dbName = database.Name;
                support = database.ConnectionSupport;
            }
            else
            {
                var connService = ServiceManager.TryGetService<IDataConnectionService>();
                if (connService != null)
                {
                    var dataConnection = connService.GetDefaultConnection(Constants.SqlProviderId);

                    if (dataConnection != null)
                    {
                        support = dataConnection.ConnectionSupport;
                        dbName = support.Database;
                    }
                }
            }

            AddNewTestWizard.RunAddNewTest(support, dbName, schema);
        }

        private void RunAll_Update(ICommand command, ref CommandStatus status, object instance)
        {
            // Run All is always offered, and RunAll_Invoke decides whether anything runs.
            command.Enabled = command.Visible = true;
        }

        private bool IsTestMethod(string name)
        {
            // Case-sensitive and culture-sensitive, unlike the ordinal check in
            // ObjectExplorerRefresher. Callers must pass a name that is not null.
            return name.StartsWith("test");
        }

        private void RunTestClass_Update(ICommand command, ref CommandStatus status, object instance)
        {
            var name = (instance as IDbObject)?.Name;

            // Shown for a test or a SetUp object. RunTestClass_Invoke then runs that object's
            // schema as the test class.
            command.Enabled = command.Visible = name != null && (IsTestMethod(name) || name == "SetUp");
            status = CommandStatus.Success;
        }

        private void RunTest_Update(ICommand command, ref CommandStatus status, object instance)
        {
            var name = (instance as IDbObject)?.Name;

            // This gate checks only the name; RunTest_Invoke ignores objects that are not
            // procedures.
            command.Enabled = command.Visible = name != null && IsTestMethod(name);
            status = CommandStatus.Success;
        }

        private void RunAll_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            // A database instance is used directly. A node climbs upward as described below.
            var database = instance as IDatabase;
            if (database == null)
            {
                var node = instance as INode;
                if (node != null)
                {
                    // Climbs until a database node or the tree root, which is used only if it is a
                    // database node; otherwise nothing runs.
                    while (node.ParentNode != null && !(node.NodeObject is IDatabase))
                        node = node.ParentNode;

                    var dbNode = node.NodeObject as IDatabase;
                    if (dbNode != null)
                        database = dbNode;
                }
            }

            if (database != null)
                ObjectExplorerRefresher.RunAllTests(database.ConnectionSupport, database.Name);

            // Success is reported even when no database was found and nothing ran.
            status = CommandStatus.Success;
        }

        private void RunTest_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            // Does nothing if the instance is not a procedure.
            var procedure = instance as IDbProcedure;
            if (procedure == null)
                return;
            var testName = procedure.Name;
            var schemaName = procedure.SchemaName;
            var owner = procedure.Owner;

            // The model is built fresh rather than loaded, from the procedure's name, schema and
            // owner, and it is bound to the procedure's connection.
            var schemaObjectResolver = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaObjectNameConverter>();
            var serverInformation = new ServerLocation(procedure.ConnectionSupport);

            // Schedules only this one procedure. Owner becomes the database name in the reference
            // chain from procedure to schema to database.
            testExecutorService.ScheduleTests(new IDbObjectModel[]
            {
                new SqlProcedureModel(new ObjectModelName(schemaObjectResolver), serverInformation)
                {
                    Name = testName,
                    Parent = new DbObjectReference
                    {
                        ObjectType = DbObjectType.Schema,
                        Name = schemaName,
                        Location = serverInformation,
                        Parent = new DbObjectReference
                        {
                            ObjectType = DbObjectType.Database,
                            Name = owner,
                            Location = serverInformation
                        },
                    }
                }
            });
        }

        private void RunTestClass_Invoke(ICommand command, ref CommandStatus status, object instance)
        {
            var testClass = instance as IDbObject;
            if (testClass != null)
            {
                // The object's owner is passed as the database and its schema as the test class,
                // so every test in that schema runs.
                ObjectExplorerRefresher.RunTestClass(testClass.ConnectionSupport, testClass.Owner,
                                            testClass.SchemaName);
                // Status is left untouched when the instance is not a database object.
                status = CommandStatus.Success;
            }
        }

        private void Shell_IdeClosing(ref bool cancel)
        {
            var window = ServiceManager.Windows.FindToolWindow(ToolWindows.TestManager);
            // Closes the Test Manager and Test Results windows if they are open. Cancel is never
            // set, so shutdown goes on.
            window?.Close();

            window = ServiceManager.Windows.FindToolWindow(ToolWindows.TestResults);
            window?.Close();
        }
    }
}
