/*
 * Shows the databases that have the test framework on the chosen connection as a tree of
 * databases, test classes and tests, and tracks which tests are checked. View events drive the
 * loading: classes load when a database is expanded or checked, and test grids load when a class
 * is selected or checked. Checked and total counts are recomputed from each class grid upward to
 * its database and then to the data source's HasChecked flag. The shared initTreeTask holds the
 * most recent load so that collecting checked tests waits for it. Refresh rebuilds the tree and
 * copies expanded, selected and checked state from old nodes to new ones by UID, and deletes and
 * renames run SQL through ExecuteAction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;
using Devart.SytaTor.TestSupport.SqlServer.UI.Views;
using Devart.Shell;

namespace DatabaseServices
{
    internal class TestManagerPresenter : TestViewPresenter<TestManagerView, TestManagerModel>
    {
        /// <summary>
        /// Gives the database, class and test objects for the tree, and delivers the
        /// connection-changed and repository-update callbacks that are registered in the
        /// constructor.
        /// </summary>
        private readonly ITestSupportService tsModule;

        /// <summary>
        /// The grid currently displayed, which holds the tests of the selected class; it is null
        /// when a database or nothing is selected.
        /// </summary>
        protected override IEnumerable<TestViewModel> Tests => GetDataSource().GridModel;

        /// <summary>
        /// The latest load that was started (a database reload or a check-driven population). Each
        /// new load overwrites it, so only the most recent one is awaited by GetCheckedTestsAsync
        /// and OnExplorerConnectionChanged.
        /// </summary>
        private Task initTreeTask;
        /// <summary>
        /// The connection whose databases are shown. It is set to null when the explorer reports
        /// that connection changed, and class loading and refresh syncing then skip their work.
        /// </summary>
        private IDataConnectionSupport currentConnection;
        /// <summary>
        /// The node marked IsSelected, remembered so that it can be unselected when another node is
        /// chosen.
        /// </summary>
        private TreeNodeModel currentNode;

        public TestManagerPresenter()
        {
            tsModule = ServiceManager.GetService<ITestSupportService>();
            
            tsModule.AddConnectionChangedHandler(OnExplorerConnectionChanged);

            tsModule.AddUpdateCompletedHandler(OnRepositoryChanged);
        }

        /// <summary>
        /// Awaits the pending load first, so tests checked by a database or class population still
        /// in progress are counted; a faulted load rethrows here.
        /// </summary>
        protected override async Task<IEnumerable<TestViewModel>> GetCheckedTestsAsync()
        {
            if (initTreeTask != null) 
                await initTreeTask;
            
            var tests = new List<TestViewModel>();
            foreach (var database in GetDataSource().Databases)
                tests.AddRange(GetTests(database));

            return tests;
        }
        
        /// <summary>
        /// Walks a database's loaded classes and returns the checked rows of each class grid. A
        /// class whose grid was never loaded adds nothing, and a database whose classes are null
        /// falls to the grid branch instead.
        /// </summary>
        private List<TestViewModel> GetTests(TreeNodeModel node)
        {
            var tests = new List<TestViewModel>();

            if (node.IsDatabase && node.Classes != null)
            {
                foreach (var classNode in node.Classes)
                    tests.AddRange(GetTests(classNode));
            }
            else if (node.GridModel != null)
            {
                foreach (var test in node.GridModel)
                    if (test.IsChecked)
                        tests.Add(test);
            }

            return tests;
        }
        
        private void UpdateHasChecked()
        {
            // True when at least one database reports checked tests.
            GetDataSource().HasChecked = GetDataSource().Databases.Any(d => d.HasChecked);
        }

        /// <summary>
        /// Requires Classes to be loaded. For example, classes with 2 of 4 and 3 of 3 checked give
        /// the database 5 checked out of 7 tests, and then the top-level flag is refreshed.
        /// </summary>
        private void UpdateDbChecked(TreeNodeModel database)
        {
            database.CheckedCount = database.Classes.Sum(c => c.CheckedCount);
            database.TestsCount = database.Classes.Sum(c => c.TestsCount);
            UpdateHasChecked();
        }

        private void UpdateClassChecked(TestViewModel test)
        {
            // Walks up from the test: its parent object is the class, and that class's ParentUID
            // is the database. First throws if either node is no longer in the tree.
            var database = GetDataSource().Databases.First(d => test.Model.Parent.Object.ParentUID == d.Model.UID);
            var classModel = database.Classes.First(c => test.Model.ParentUID == c.Model.UID);
            // Recounts from the grid rather than adding one, so the count is right whatever
            // changed.
            classModel.CheckedCount = classModel.GridModel.Count(t => t.IsChecked);
            classModel.TestsCount = classModel.GridModel.Count;
            UpdateDbChecked(database);
        }

        /// <summary>
        /// Carries UI state from a node of the previous tree onto its rebuilt replacement.
        /// </summary>
        private void UpdateModelCheck(TreeNodeModel model, TreeNodeModel oldModel)
        {
            model.IsSelected = oldModel.IsSelected;
            model.IsExpanded = oldModel.IsExpanded;
        }
        
        protected override void Subscribe()
        {
            GetView().TestCheckedChanged += OnTestChecked;
            GetView().ClassCheckedChanged += OnClassChecked;
            GetView().DatabaseCheckedChanged += OnDatabaseChecked;
            GetView().DatabaseExpanded += OnDatabaseExpanded;
            GetView().DatabaseCollapsed += OnDatabaseCollapsed;
            GetView().CurrentNodeChanged += OnCurrentNodeChanged;
            GetView().ConnectionChanged += OnConnectionChanged;

            GetView().AddTest += OnAddTest;
            GetView().DeleteClass += OnDeleteClass;
            GetView().DeleteTests += OnDeleteTests;
            GetView().RunClass += OnRunClass;
            GetView().RunDatabase += OnRunDatabase;
            GetView().RenameClass += OnRenameClass;
            GetView().UninstallFramework += OnUninstallFramework;
            GetView().RefreshClicked += OnRefreshClicked;

            base.Subscribe();
        }
        
        /// <summary>
        /// The new collection is assigned in finally, so even a failed or cancelled query replaces
        /// Databases, leaving an empty or partial list, and the exception still propagates. With no
        /// connection the tree becomes empty.
        /// </summary>
        private async Task InitDatabasesTree(bool force = false)
        {
            var databases = new ObservableCollection<TreeNodeModel>();

            try
            {
                if (this.currentConnection != null)
                {
                    var objects = await tsModule.GetObjectsAsync(this.currentConnection, force);
                    foreach (var obj in objects)
                    {
                        var item = new TreeNodeModel(obj);
                        databases.Add(item);                            
                    }
                }
            }
            finally
            {
                GetDataSource().Databases = databases;
            }
        }
        
        /// <summary>
        /// Classes are assigned only if a connection is still shown after the await; if the
        /// explorer dropped the connection meanwhile, the database keeps null Classes.
        /// </summary>
        private async Task InitClassesTree(TreeNodeModel databaseModel)
        {
            var classes = new ObservableCollection<TreeNodeModel>();            
            
            var objects = await this.tsModule.GetTestsAsync(databaseModel.Support, databaseModel.Database);
            foreach (var obj in objects)
            {
                classes.Add(new TreeNodeModel(obj));
            }

            if (this.currentConnection != null)
            {
                databaseModel.Classes = classes;
            }
        }

        /// <summary>
        /// Loads grids for every class of the database one after another, replacing any existing
        /// grids, so earlier check marks on those rows are lost. Callers invoke it when one class
        /// grid is missing, which fills all of its siblings too.
        /// </summary>
        private async Task LoadTestsGrids(TreeNodeModel databaseModel)
        {
            foreach (var classModel in databaseModel.Classes)
            {
                var tests = new GridModel<TestViewModel>();

                var objects = await tsModule.GetTestObjectsAsync(classModel.Support, classModel.Database, classModel.Class);
                foreach (var obj in objects)
                    tests.Add(new TestViewModel(obj));

                classModel.GridModel = tests;
                classModel.TestsCount = tests.Count;
            }

            // Database total is the sum of class totals, e.g. 4 + 6 = 10.
            databaseModel.TestsCount = databaseModel.Classes.Sum(c => c.TestsCount);
        }
        
        /// <summary>
        /// The class must belong to databaseModel, because its grid is loaded through that database
        /// and the database's counts are recomputed afterwards.
        /// </summary>
        private async Task PopulateClassTests(TreeNodeModel classModel, TreeNodeModel databaseModel, bool isChecked)
        {
            if (classModel.GridModel == null)
                await LoadTestsGrids(databaseModel);

            foreach (var treeNodeModel in classModel.GridModel)
                treeNodeModel.IsChecked = isChecked;
            
            // All rows now share one state, so the count is either the grid size or 0.
            classModel.CheckedCount = isChecked ? classModel.GridModel.Count : 0;
            
            UpdateDbChecked(GetDataSource().Databases.First(d => d.Model.UID == classModel.Model.ParentUID));
        }

        /// <summary>
        /// Loads classes if needed and applies the same check state to each class. Because the
        /// first class loads every grid, later classes reuse them.
        /// </summary>
        private async Task PopulateDatabaseClasses(TreeNodeModel databaseModel, bool isChecked)
        {
            if (databaseModel.Classes == null)
                await InitClassesTree(databaseModel);
            
            if (databaseModel.Classes != null)
            {
                foreach (var treeNodeModel in databaseModel.Classes)
                    await PopulateClassTests(treeNodeModel, databaseModel, isChecked);
            }
            
            // Overrides the count UpdateDbChecked just computed. If classes could not load, the
            // count still becomes TestsCount or 0.
            databaseModel.CheckedCount = isChecked ? databaseModel.TestsCount : 0;
        }

        /// <summary>
        /// Returns true when the action ran and false after showing an error. Opening and locking
        /// happen outside the try, so failures there propagate to the caller rather than being
        /// shown. The locked connection is always released in finally.
        /// </summary>
        private bool ExecuteAction(IDataConnectionSupport support, string database, Action<IDbConnection> action)
        {
            support.Open();
            var container = ServiceManager.GetContainer(support.Provider);
            // Locks a connection switched to the given database, so the SQL in the action runs
            // there.
            var connection = support.LockConnection(container.Resolve<LockConnectionContext>(container).SetDatabase(database, (IDataConnectionSupport)null));
            try
            {
                action((IDbConnection)connection);
            }
            catch (SqlException ex)
            {
                // With no individual errors the exception is shown as is; otherwise one line per
                // server error lists its procedure, line, number, server, state and class under
                // the main message.
                if (ex.Errors.Count <= 0)
                {
                    ServiceManager.Messages.ShowError(GetView(), ex);
                }
                else
                {
                    var message = new StringBuilder();
                    message.AppendLine(ex.Message ?? "");
                    message.AppendLine("Errors:");
                    foreach (SqlError error in ex.Errors)
                    {
                        message.AppendLine(string.Format("{0}: Procedure: {1}, LinNo: {2}, Number: {3}, Server: {4}, State: {5}, Class: {6}",
                            error.Message, error.Procedure, error.LineNumber, error.Number, error.Server, error.State, error.Class));
                    }
                    ServiceManager.Messages.ShowError(GetView(), message.ToString());
                }
                return false;
            }
            catch (Exception ex)
            {
                ServiceManager.Messages.ShowError(GetView(), ex);
                return false;
            }
            finally
            {
                support.UnlockConnection(connection);
            }

            return true;
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside an N'...' literal, e.g. O'Neil becomes
        /// O''Neil; null stays null and string.Format then inserts nothing.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets for a [..] identifier, e.g. a]b becomes a]]b.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value?.Replace("]", "]]");
        }

        /// <summary>
        /// All models are deleted through the connection support of the first, so the sequence must
        /// be non-empty and from one connection. Each model runs in its own ExecuteAction, and the
        /// method stops at the first failure while earlier drops remain done.
        /// </summary>
        private bool DeleteDbObjects(IEnumerable<IDbObjectModel> models)
        {
            var support = models.First().Location.FindConnectionSupport();
            foreach (var model in models)
            {
                string database;
                string sql;
                // A schema is a test class, dropped with tSQLt.DropClass in its parent database.
                // Anything else is a test procedure, whose schema is its parent and whose database
                // is its grandparent.
                if (model.Type == DbObjectType.Schema)
                {
                    database = model.Parent.Name;
                    sql = string.Format("EXEC tSQLt.DropClass N'{0}';", EscapeLiteral(model.Name));
                }
                else
                {
                    database = model.Parent.Parent.Name;
                    sql = string.Format("DROP PROCEDURE [{0}].[{1}];", EscapeIdentifier(model.Parent.Name), EscapeIdentifier(model.Name));
                }

                var success = ExecuteAction(support, database, connection =>
                {
                    var command = (IDbCommand)support.CreateCommand(sql);
                    command.Connection = connection;
                    command.ExecuteNonQuery();
                });

                if (!success)
                    return false;
            }

            return true;
        }

        private IEnumerable<FrameworkInfo> GetFrameworks(IEnumerable<IDbObjectModel> objects)
        {
            // Keeps only framework objects of the connection this tree shows, so changes on other
            // connections are ignored.
            return objects.Where(IsCurrentConnectionObject).OfType<FrameworkInfo>();
        }

        private bool IsCurrentConnectionObject(IDbObjectModel model)
        {
            return model.Location.FindConnectionSupport() == currentConnection;
        }

        private void RemoveDatabase(FrameworkInfo framework)
        {
            // Matches by the Model object itself, not by UID as UpdateDatabase does. With no match
            // Remove receives null and the list is unchanged.
            GetDataSource().Databases.Remove(GetDataSource().Databases.FirstOrDefault(d => d.Model == framework));
        }

        private void AddDatabase(FrameworkInfo framework)
        {
            GetDataSource().Databases.Add(new TreeNodeModel(framework));
        }

        private void UpdateDatabase(FrameworkInfo framework)
        {
            var database = GetDataSource().Databases.FirstOrDefault(d => d.Model.UID == ((DbObjectModel)framework).UID);
            if (database != null)
                database.UpdateVersion();
        }

        /// <summary>
        /// Applies repository changes to the database list: created frameworks add nodes, updated
        /// ones refresh their version, and deleted ones remove nodes.
        /// </summary>
        private void OnRepositoryChanged(IUpdateResult result)
        {
            foreach (var framework in GetFrameworks(result.Created))
                AddDatabase(framework);

            foreach (var framework in GetFrameworks(result.Updated))
                UpdateDatabase(framework);

            foreach (var framework in GetFrameworks(result.Deleted))
                RemoveDatabase(framework);
        }

        private async void OnExplorerConnectionChanged(IDataConnectionSupport connection)
        {
            // Only a change to the connection being shown clears the tree.
            if (currentConnection != connection)
                return;

            if (initTreeTask != null)
            {
                try
                {
                    // Waits for the pending load, because InitDatabasesTree assigns Databases in
                    // its finally and would otherwise refill the list after it was cleared below.
                    await initTreeTask;
                }
                catch (Exception ex)
                {
                    ServiceManager.HandleException(this, ex);
                }
            }

            currentConnection = null;
            GetDataSource().Databases.Clear();
            UpdateHasChecked();
            GetDataSource().GridModel = null;
        }

        private async void OnConnectionChanged(object sender, EventArgs<IDataConnectionSupport> e)
        {
            currentNode = null;
            currentConnection = e.Value;

            try
            {
                // The task is stored before it is awaited, so GetCheckedTestsAsync and
                // OnExplorerConnectionChanged can wait on the same load.
                await (initTreeTask = QueryRun());
            }
            catch (Exception ex)
            {
                ServiceManager.HandleException(this, ex);
            }
        }

        private void OnRunDatabase(object sender, EventArgs<TreeNodeModel> e)
        {
            if (e.Value == null)
                return;

            // Null nodes are ignored; otherwise every test of that database is run.
            ObjectExplorerRefresher.RunAllTests(e.Value.Support, e.Value.Database);
        }
        
        private void OnRunClass(object sender, EventArgs<TreeNodeModel> e)
        {
            if (e.Value == null)
                return;

            ObjectExplorerRefresher.RunTestClass(e.Value.Support, e.Value.Database, e.Value.Class);
        }

        private void OnDeleteTests(object sender, EventArgs<IEnumerable<TestViewModel>> e)
        {
            // Rows leave the grid only after every drop succeeded. The class counts are then
            // recomputed from the first deleted test, which assumes all of them came from the
            // selected class.
            if (DeleteDbObjects(e.Value.Select(t => t.Model)))
            {
                foreach (var test in e.Value)
                    GetDataSource().GridModel.Remove(test);

                var deleted = e.Value.First();
                UpdateClassChecked(deleted);
            }
        }
                        
        private void OnDeleteClass(object sender, EventArgs<TreeNodeModel> e)
        {
            if (DeleteDbObjects(new IDbObjectModel[] { e.Value.Model }))
            {
                TreeNodeModel database = null;
                // The class's ParentUID identifies its database node; if none is found, the tree
                // is left alone.
                database = GetDataSource().Databases.FirstOrDefault(d => d.Model.UID == e.Value.Model.ParentUID);
                if (database != null)
                {
                    database.Classes.Remove(e.Value);
                    UpdateDbChecked(database);
                }
            }
        }

        /// <summary>
        /// Renames a test class. When the converter reports the names equal, nothing happens. An
        /// empty validated name shows an error, and otherwise the class is renamed on the server. A
        /// failure cancels the edit and restores the old name.
        /// </summary>
        private void OnRenameClass(object sender, RenameEventArgs e)
        {
            var success = false;

            var service = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaObjectNameConverter>();
            if (service.Compare(e.NewName, e.Model.Name, true) == 0)
                return;

            var oldName = service.Validate(e.Model.Name, true, null);

            var newName = service.Validate(service.ClearQuotes(e.NewName), true, null);

            if (string.IsNullOrEmpty(newName))
            {
                ServiceManager.Messages.ShowError(GetView(), TestSupportSR.RenameClassMessage);
            }
            else
            {
                // The node takes the new name before the SQL runs; the lines below restore oldName
                // when success is false.
                e.Model.Name = e.NewName;
                success = ExecuteAction(e.Model.Support, e.Model.Database, connection =>
                {
                    var command = (IDbCommand)e.Model.Support.CreateCommand($"EXEC tSQLt.RenameClass N'{EscapeLiteral(oldName)}', N'{EscapeLiteral(newName)}';");
                    command.Connection = connection;
                    command.ExecuteNonQuery();
                });
            }

            // Sets Cancel and tests it in one step: a failed or invalid rename cancels the view's
            // edit.
            if (e.Cancel = !success)
                e.Model.Name = oldName;

            // The displayed name never keeps quotes, whichever name is left.
            e.Model.Name = service.ClearQuotes(e.Model.Name);

            // Each test keeps its class's name in its parent reference, so after a rename the tests
            // take the new name too.
            if (success)
            {
                foreach (var test in e.Model.Model.Members.GetMembers())
                    test.Parent.Name = e.Model.Name;
            }
        }

        /// <summary>
        /// Stores the population as the pending load. Errors are reported, and the top-level flag
        /// is updated even when loading failed.
        /// </summary>
        private async void OnDatabaseChecked(object sender, TestNodeCheckedEventArgs e)
        {
            initTreeTask = PopulateDatabaseClasses(e.Model, e.NewCheckState);

            try
            {
                await initTreeTask;
            }
            catch (Exception ex)
            {
                ServiceManager.HandleException(this, ex);
            }

            UpdateHasChecked();
        }

        private async void OnClassChecked(object sender, TestNodeCheckedEventArgs e)
        {
            // The owning database is found by the class's ParentUID before the population starts.
            initTreeTask = PopulateClassTests(e.Model, GetDataSource().Databases.First(m => m.Model.UID == e.Model.Model.ParentUID), e.NewCheckState);

            try
            {
                await initTreeTask;
            }
            catch (Exception ex)
            {
                ServiceManager.HandleException(this, ex);
            }

            UpdateHasChecked();
        }

        /// <summary>
        /// A single row toggled in the grid only needs its class and database counts recomputed.
        /// </summary>
        private void OnTestChecked(object sender, TestCheckedEventArgs e)
        {
            UpdateClassChecked(e.Model);
        }

        private void OnAddTest(object sender, EventArgs<TreeNodeModel> e)
        {
            if (e.Value == null)
            {
                // With no node selected, the wizard opens with no connection, database or class
                // preset.
                AddNewTestWizard.RunAddNewTest(null, null, null);
                return;
            }

            AddNewTestWizard.RunAddNewTest(e.Value.Support, e.Value.Database, e.Value.Class);
        }

        /// <summary>
        /// Copies state from the old database node onto its rebuilt replacement. Classes are
        /// reloaded only when the node was expanded or had checked tests; grids are reloaded only
        /// when it had checks or a selected class.
        /// </summary>
        private async Task SyncDbModels(TreeNodeModel dbModel, TreeNodeModel dbTreeNodeModel)
        {
            if (currentConnection == null)
                return;

            UpdateModelCheck(dbModel, dbTreeNodeModel);

            if (!dbModel.IsExpanded && !dbTreeNodeModel.HasChecked)
                return;

            // Old classes are keyed by UID before the new ones load, so each surviving class can
            // find its previous node.
            var oldModels = dbTreeNodeModel.Classes.ToDictionary(c => c.Model.UID);
            await InitClassesTree(dbModel);

            if (dbTreeNodeModel.HasChecked || dbTreeNodeModel.Classes.Any(c => c.IsSelected))
            {
                foreach (var classModel in dbModel.Classes)
                {
                    TreeNodeModel oldClass;
                    if (oldModels.TryGetValue(classModel.Model.UID, out oldClass))
                    {
                        // LoadTestsGrids fills every class of the database, so only the first
                        // surviving class triggers it.
                        if (classModel.GridModel == null)
                            await LoadTestsGrids(dbModel);

                        SyncClassModels(classModel, oldClass);
                    }
                }
            }

            UpdateDbChecked(dbModel);
        }

        /// <summary>
        /// Copies the selected and checked state of tests that still exist, matched by UID, and
        /// adds each restored check to CheckedCount. New tests stay unchecked. For example, 3 old
        /// checks where one test was deleted leave 2. A selected class also becomes the displayed
        /// grid again.
        /// </summary>
        private void SyncClassModels(TreeNodeModel classModel, TreeNodeModel oldClassTreeNodeModel)
        {
            UpdateModelCheck(classModel, oldClassTreeNodeModel);
            
            if (classModel.IsSelected || oldClassTreeNodeModel.HasChecked)
            {
                var dict = oldClassTreeNodeModel.GridModel.ToDictionary(t => t.Model.UID);
                foreach (var test in classModel.GridModel)
                {
                    TestViewModel old;
                    if (dict.TryGetValue(test.Model.UID, out old))
                    {
                        test.IsSelected = old.IsSelected;
                        test.IsChecked = old.IsChecked;
                        classModel.CheckedCount += test.IsChecked ? 1 : 0;
                    }
                }

                if (classModel.IsSelected)
                    GetDataSource().GridModel = classModel.GridModel;
            }
        }

        /// <summary>
        /// Moves the selection mark to the new node. A database shows no grid; a class loads the
        /// grids of its whole database if its own is missing and then shows its grid, or null if
        /// loading failed.
        /// </summary>
        private async void OnCurrentNodeChanged(object sender, EventArgs<TreeNodeModel> e)
        {
            if (e.Value == null)
            {
                currentNode = null;
                GetDataSource().GridModel = null;
                return;
            }
            
            if (currentNode != null)
            {
                currentNode.IsSelected = false;
            }
            e.Value.IsSelected = true;
            currentNode = e.Value;
            
            if (e.Value.IsDatabase)
                GetDataSource().GridModel = null;
            else
            {
                var nodeModel = e.Value;

                if (nodeModel.GridModel == null)
                {
                    try
                    {
                        await LoadTestsGrids(GetDataSource().Databases.First(d => d.Model.UID == nodeModel.Model.ParentUID));
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.HandleException(this, ex);
                    }
                }

                GetDataSource().GridModel = nodeModel.GridModel;
            }
        }
        
        /// <summary>
        /// Marks the node expanded so refresh reloads its classes, and loads classes the first time
        /// only.
        /// </summary>
        private async void OnDatabaseExpanded(object sender, EventArgs<TreeNodeModel> e)
        {
            if (e.Value == null) return;

            e.Value.IsExpanded = true;
            
            if (e.Value.Classes == null)
            {
                try
                {
                    await InitClassesTree(e.Value);                    
                }
                catch (Exception ex)
                {
                    ServiceManager.HandleException(this, ex);
                }
            }
        }

        private void OnDatabaseCollapsed(object sender, EventArgs<TreeNodeModel> e)
        {
            e.Value.IsExpanded = false;
        }

        private async void OnUninstallFramework(object sender, EventArgs<TreeNodeModel> e)
        {
            try
            {
                // The node is removed only when the uninstall reports success.
                if (await ObjectExplorerRefresher.UninstallTestingFramework(e.Value.Support, e.Value.Name))
                    GetDataSource().Databases.Remove(e.Value);
            }
            catch (Exception ex)
            {
                ServiceManager.HandleException(this, ex);
            }
        }

        private async void OnRefreshClicked(object sender, EventArgs e)
        {
            currentNode = null;
            // Snapshots the current nodes by UID, since the reload replaces Databases with new
            // nodes. Afterward every database present before and after has its state synced, new
            // ones keep defaults, and vanished ones drop out.
            var dbDictionary = GetDataSource().Databases.ToDictionary(d => d.Model.UID);
            try
            {
                await (initTreeTask = QueryRun(true, async () =>
                {
                    foreach (var database in GetDataSource().Databases)
                    {
                        TreeNodeModel dbModel;
                        if (dbDictionary.TryGetValue(database.Model.UID, out dbModel))
                            await SyncDbModels(database, dbModel);
                    }
                }));
            }
            catch (Exception ex)
            {
                ServiceManager.HandleException(this, ex);
            }
        }

        /// <summary>
        /// Wraps a database reload, and an optional follow-up that runs only after it succeeds, in
        /// the IsRefreshing flag, which finally clears even on failure. force is passed through to
        /// the object query.
        /// </summary>
        private async Task QueryRun(bool force = false, Func<Task> additionalAction = null)
        {
            try
            {
                GetDataSource().IsRefreshing = true;
                await InitDatabasesTree(force);                
                if (additionalAction != null)
                    await additionalAction.Invoke();
            }
            finally
            {
                GetDataSource().IsRefreshing = false;
            }
        }
    }
}
