/*
 * Drives documentation generation from the command line, without the options UI. A caller first
 * sets up the project, either with SetConnection for one connection or with LoadProject from a
 * saved project file. It then calls LoadModel to open connections and build the root model,
 * SelectDatabases to choose and load databases, and Generate to render the output. The project,
 * root model, loaded cover page and CheckedNodes are shared state that these steps fill in that
 * order. Failures reported to the user are wrapped in CommandLineException with a numeric code,
 * and every asynchronous loader or runner call is blocked on with Wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Documenter.ViewModel;

namespace Devart.SytaTor.Documenter.GenerationManager
{
    class ConsoleDocumentationGenerator
    {
        /// <summary>
        /// Null until SetConnection or LoadProject runs; Options, LoadModel and Generate all
        /// dereference it.
        /// </summary>
        private DocumenterProject project;
        /// <summary>
        /// Cover page settings read from a project file; they are copied onto the root model's
        /// cover page in LoadModel, once that model exists.
        /// </summary>
        private GenerationModel loadedCoverPage;
        private DocModel rootModel;
        private DocModel[] databases;
        private readonly DocModelLoader modelLoader;
        private readonly ITextCache textCache;
        private readonly IIocContainer iocContainer;
        private readonly CommandLineProvider commandLineProvider;

        public ConsoleDocumentationGenerator(IIocContainer iocContainer, CommandLineProvider commandLineProvider)
        {
            this.commandLineProvider = commandLineProvider;
            this.iocContainer = iocContainer;
            this.textCache = new TextCache(ServiceManager.Shell.ProductInfo);
            CheckedNodes = new UidStateCollection();
            this.modelLoader = new DocModelLoader(iocContainer, this.textCache);
            // Exceptions the loader raises through OnException are handed to the provider's
            // HandleException.
            this.modelLoader.OnException += (sender, e) => commandLineProvider.HandleException(e.Value);
        }

        public GenerationOptions Options
        {
            get { return project.Options; }
        }

        public GenerationModel CoverPage
        {
            // Read from the root model, so this is usable only after LoadModel has set rootModel.
            get { return rootModel.GetPropertyValue<GenerationModel>("CoverPage"); }
        }

        public UidStateCollection CheckedNodes { get; private set; }

        public DocModel[] Databases
        {
            get { return databases; }
        }

        public void SetConnection(IDataConnection connection)
        {
            if (connection == null)
                throw new CommandLineException(15, DbStringsRes.ConnectionNotFound);
            // An existing project is never replaced; a second call throws.
            if (project != null)
                throw new InvalidOperationException();

            project = new DocumenterProject(
                new List<IDataConnection> { connection },
                new GenerationOptions { OpenAfterGeneration = false });
        }

        public void LoadProject(string fileName, IDataConnection connection)
        {
            try
            {
                // project and loadedCoverPage come back through ref parameters. Any exception in
                // this block, including one from the next line, becomes code 30 and keeps the
                // original as its inner exception.
                DocumenterOptionsViewModel.LoadProject(fileName, iocContainer, false, Path.GetFileName(fileName), CheckedNodes, ref project, ref loadedCoverPage, connection);
                project.Options.OpenAfterGeneration = false;
            }
            catch (Exception ex)
            {
                throw new CommandLineException(30, ex.Message, ex);
            }

            // A project file that yields no connection is rejected with code 40 and names the
            // file.
            if (project.Connections.Count() == 0)
                throw new CommandLineException(40, string.Format(DocumenterSR.ErrorConnectionNotSpecifiedCmd, fileName));
        }

        public void Generate()
        {
            var runner = new DocumentationRunner(iocContainer);
            // Blocks until the runner finishes; a failure inside the task surfaces from Wait as an
            // AggregateException.
            runner.RunAsync(rootModel, project.Options, commandLineProvider.CreateProgress(ProgressKind.Generating, null)).Wait();
        }

        public void LoadModel()
        {
            foreach (IDataConnection connection in project.Connections)
            {
                // Only closed connections are opened. One failure stops the whole load with code
                // 40 before any model loading starts.
                if (!connection.ConnectionSupport.IsOpen)
                {
                    try
                    {
                        connection.ConnectionSupport.Open();
                    }
                    catch (Exception ex)
                    {
                        throw new CommandLineException(40, ex.Message, ex);
                    }
                }
            }

            Task<DocModel> loadTask = modelLoader.LoadAsync(CreateConnectionItems(project.Connections), CheckedNodes);
            loadTask.Wait();
            rootModel = loadTask.Result;

            // Restores the cover page settings taken from the project file onto the cover page of
            // the new model.
            if (loadedCoverPage != null)
                DocumenterOptionsViewModel.CopyCoverPage(CoverPage, loadedCoverPage);

            // When nothing is checked, the cover page is included and checked under the uid
            // "Root[Project].CoverPage[CoverPage]", which the Format call below builds.
            if (!CheckedNodes.Any())
            {
                CoverPage.Included = true;
                CheckedNodes.Add(string.Format("{0}.{1}[{2}]", "Root[Project]", "CoverPage", "CoverPage"), true);
            }
        }

        /// <summary>
        /// databaseNames chooses the set. Null or empty keeps the databases already marked
        /// Included. The exact ordinal text "ALLDATABASES" takes every database. Any other text is
        /// a comma-separated list matched case-insensitively; for example, "sales,HR" includes
        /// Sales and hr and excludes the rest. Each selected database then has its children loaded,
        /// one database at a time, with its own progress.
        /// </summary>
        public void SelectDatabases(string databaseNames)
        {
            if (string.IsNullOrEmpty(databaseNames))
                databases = GetDatabases(rootModel, false);
            else if (string.Equals(databaseNames, "ALLDATABASES", StringComparison.Ordinal))
                databases = GetDatabases(rootModel, true);
            else
                databases = IncludeDatabases(rootModel, CheckedNodes, databaseNames.Split(','));

            foreach (DocModel database in databases)
                modelLoader.LoadChildrenAsync(new IDocModel[] { database }, CheckedNodes, commandLineProvider.CreateProgress(ProgressKind.Database, database.Name)).Wait();
        }

        /// <summary>
        /// Collects databases under the Servers member. A server that is itself a
        /// DocModelCollection is read directly, and the method returns right after it without
        /// visiting later servers. Otherwise, each member of the server whose value is a
        /// DocModelCollection is scanned. With includeAll set, the Included flag is ignored.
        /// </summary>
        private static DocModel[] GetDatabases(DocModel root, bool includeAll)
        {
            IEnumerable<IDocModel> servers = root.GetMemberValue<IEnumerable<IDocModel>>("Servers");
            var result = new List<DocModel>(5);
            foreach (IDocModel server in servers)
            {
                var collection = server as DocModelCollection;
                if (collection != null)
                {
                    foreach (DocModel database in collection)
                    {
                        if (database.Included || includeAll)
                            result.Add(database);
                    }
                    return result.ToArray();
                }

                foreach (IProperty member in server.Members)
                {
                    collection = member.Value as DocModelCollection;
                    if (collection == null)
                        continue;

                    foreach (DocModel database in collection)
                    {
                        if (database.Included || includeAll)
                            result.Add(database);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Walks the servers the same way as GetDatabases. It also marks each visited server as
        /// included and checked, and sets each database's inclusion from the name set.
        /// </summary>
        private static DocModel[] IncludeDatabases(DocModel root, UidStateCollection checkedNodes, string[] names)
        {
            var nameSet = new HashSet<string>(names, StringComparer.InvariantCultureIgnoreCase);
            IEnumerable<IDocModel> servers = root.GetMemberValue<IEnumerable<IDocModel>>("Servers");
            var result = new List<DocModel>(5);
            foreach (IDocModel server in servers)
            {
                ((IIncludable)server).Included = true;
                var collection = server as DocModelCollection;
                checkedNodes.Add(UidHelper.CreateUid(server), true);
                if (collection != null)
                {
                    foreach (DocModel database in collection)
                        UpdateDatabaseInclusion(database, nameSet, checkedNodes, result);
                    return result.ToArray();
                }

                foreach (IProperty member in server.Members)
                {
                    collection = member.Value as DocModelCollection;
                    if (collection == null)
                        continue;

                    foreach (DocModel database in collection)
                        UpdateDatabaseInclusion(database, nameSet, checkedNodes, result);
                }
            }
            return result.ToArray();
        }

        private static void UpdateDatabaseInclusion(DocModel database, HashSet<string> names, UidStateCollection checkedNodes, List<DocModel> result)
        {
            // An empty name set selects every database. A database whose name is not in the set is
            // unchecked if it was included, so inclusion afterwards follows the list exactly.
            if (names.Count == 0 || names.Contains(database.Name))
            {
                database.Included = true;
                checkedNodes.Add(UidHelper.CreateUid(database), true);
                result.Add(database);
            }
            else if (database.Included)
            {
                database.Included = false;
                checkedNodes.Remove(UidHelper.CreateUid(database));
            }
        }

        /// <summary>
        /// Builds one load item per connection, each with its own progress reporter named after
        /// that connection.
        /// </summary>
        private ConnectionLoadItem[] CreateConnectionItems(IDataConnection[] connections)
        {
            var items = new ConnectionLoadItem[connections.Length];
            for (int i = 0; i < connections.Length; i++)
                items[i] = new ConnectionLoadItem(connections[i], commandLineProvider.CreateProgress(ProgressKind.Connection, connections[i].Name));
            return items;
        }
    }
}
