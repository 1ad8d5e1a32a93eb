/*
 * Keeps one filled object repository for each connection string and uses it to answer queries
 * about databases, test-class schemas and test procedures. It also runs SQL scripts that install
 * or remove the test framework, a sample database, test classes and tests. Each public operation
 * has an async and a synchronous twin that follow the same steps. Lookups go through GetRepository
 * or GetRepositoryAsync, which build a repository with Prepare, fill it and cache it in
 * _repositories unless a rebuild is forced. Script operations turn any failure into a
 * RepositoryResult, then refresh the repository and raise ObjectModelUpdated so subscribers see
 * the changed model.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Describe;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace DatabaseServices
{
    /// <summary>
    /// Owns the cached repositories and an event subscription on the connection service, so Dispose
    /// must be called to release both.
    /// </summary>
    internal class DatabaseObjectService : ITestSupportService, IDisposable
    {
        /// <summary>
        /// Everything here is resolved from the container registered for the SQL provider id. The
        /// name converter is reused for every name comparison and validation in this class.
        /// </summary>
        public DatabaseObjectService() 
        {
            _container = ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId);
            _connectionService = ServiceManager.GetService<IDataConnectionService>();
            // This subscription keeps the instance reachable from the connection service until
            // Dispose removes it.
            _connectionService.ConnectionRemoved += OnConnectionRemoved;
            _nameConverter = _container.Resolve<ISchemaObjectNameConverter>();
        }

        /// <summary>
        /// The cache is keyed by connection string, so dropping the entry affects every connection
        /// that shares that exact string. Subscribers are told afterwards, and the next lookup for
        /// that string builds a fresh repository.
        /// </summary>
        private void OnConnectionRemoved(object sender, ConnectionEventArgs e)
        {
            _repositories.Remove(e.Connection.ConnectionSupport.ConnectionString);
            ConnectionRemoved?.Invoke(e.Connection.ConnectionSupport);
        }

        /// <summary>
        /// Builds an empty repository for one connection. It resolves the "Server" source
        /// connection for the connection and its current database, wraps it in options, resolves
        /// the repository and attaches a server mapper with a ServerReaderProvider. The result is
        /// neither filled nor cached; FillRepository or FillRepositoryAsync must follow before it
        /// is used.
        /// </summary>
        private IObjectRepository Prepare(IDataConnectionSupport localConnection)
        {
            IDbObjectSourceConnection objectSourceConnection = _container.Resolve<IDbObjectSourceConnection>("Server", new object[]
            {
                localConnection,
                localConnection.Database
            });
            RepositoryOptions options = new RepositoryOptions(objectSourceConnection);
            IObjectRepository objectRepository = _container.Resolve<IObjectRepository>(new object[]
            {
                options
            });
            ServerObjectMapper serverObjectMapper = new ServerObjectMapper(_container, objectSourceConnection)
            {
                ReaderProvider = new ServerReaderProvider()
            };
            objectRepository.AddMapper(serverObjectMapper);
            return objectRepository;
        }

        /// <summary>
        /// The repository is stored only after the fill finishes, so a fill that throws leaves the
        /// cache as it was. The indexer overwrites any entry already held for the same connection
        /// string, which is what a forced rebuild relies on.
        /// </summary>
        private async Task<IObjectRepository> FillRepositoryAsync(IObjectRepository repository, IDataConnectionSupport connection)
        {
            await repository.FillAsync(null);
            _repositories[connection.ConnectionString] = repository;
            return repository;
        }

        private IObjectRepository FillRepository(IObjectRepository repository, IDataConnectionSupport connection)
        {
            repository.Fill(null);
            _repositories[connection.ConnectionString] = repository;
            return repository;
        }

        /// <summary>
        /// With force false a cached repository is returned without touching the database. With
        /// force true the cache is skipped, a new repository is built and filled, and it replaces
        /// the cached one. For example, GetObjectsAsync(connection, true) always reloads from the
        /// server.
        /// </summary>
        private async Task<IObjectRepository> GetRepositoryAsync(IDataConnectionSupport connection, bool force = false)
        {
            IObjectRepository repository;
            IObjectRepository result;
            if (!force && _repositories.TryGetValue(connection.ConnectionString, out repository))
            {
                result = repository;
            }
            else
            {
                result = await FillRepositoryAsync(Prepare(connection), connection);
            }
            return result;
        }

        private IObjectRepository GetRepository(IDataConnectionSupport connection, bool force = false)
        {
            IObjectRepository repository;
            if (!force && _repositories.TryGetValue(connection.ConnectionString, out repository))
            {
                return repository;
            }
            return FillRepository(Prepare(connection), connection);
        }

        /// <summary>
        /// Runs a UTF-8 script stream on a thread-pool task and reports the outcome as a
        /// RepositoryResult instead of throwing. When a progress target is given, its progress,
        /// start and finish are driven by the operation's events. The task uses the target's
        /// cancellation token, or the factory default when there is no target. If that token is
        /// already canceled before the task starts, the task ends canceled rather than returning a
        /// result.
        /// </summary>
        private static Task<RepositoryResult> RunScriptAsync(Stream scriptStream, IDataConnectionSupport connection, string database, IProgress progressTarget)
        {
            ScriptRunOperation operation = new ScriptRunOperation(connection, database, scriptStream, Encoding.UTF8);
            if (progressTarget != null)
            {
                operation.ProgressChanged += delegate(int value)
                {
                    progressTarget.CurrentValue = value;
                };
                operation.StartOperation += delegate(object sender, CancelEventArgs args)
                {
                    progressTarget.StartProgress(null);
                };
                operation.Done += delegate(object sender, AsyncOperationEventArgs args)
                {
                    progressTarget.FinishProgress();
                };
            }
            // Captured by both the Failed handler and the delegate, so a failure reported through
            // the event and one thrown by Start end up in the same place. If both happen, the
            // thrown exception is kept because it is assigned later.
            Exception exception = null;
            operation.Failed += delegate(object sender, AsyncExceptionEventArgs args)
            {
                exception = args.Exception;
            };
            Func<RepositoryResult> function = delegate()
            {
                try
                {
                    operation.Start(true);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                RepositoryResult result;
                // Any captured exception becomes an error result that carries its message and the
                // exception itself. Otherwise a plain success result is returned.
                if (exception != null)
                {
                    result = new RepositoryResult(true, exception.Message, exception);
                }
                else
                {
                    result = new RepositoryResult(false, null, null);
                }
                return result;
            };
            return Task.Factory.StartNew(function, (progressTarget != null) ? progressTarget.CancellationToken : Task.Factory.CancellationToken);
        }

        /// <summary>
        /// The same steps as RunScriptAsync, but run on the caller's thread with no cancellation
        /// token involved.
        /// </summary>
        private static RepositoryResult RunScript(Stream scriptStream, IDataConnectionSupport connection, string database, IProgress progressTarget)
        {
            ScriptRunOperation operation = new ScriptRunOperation(connection, database, scriptStream, Encoding.UTF8);
            if (progressTarget != null)
            {
                operation.ProgressChanged += delegate(int value)
                {
                    progressTarget.CurrentValue = value;
                };
                operation.StartOperation += delegate(object sender, CancelEventArgs args)
                {
                    progressTarget.StartProgress(null);
                };
                operation.Done += delegate(object sender, AsyncOperationEventArgs args)
                {
                    progressTarget.FinishProgress();
                };
            }
            Exception exception = null;
            operation.Failed += delegate(object sender, AsyncExceptionEventArgs args)
            {
                exception = args.Exception;
            };
            try
            {
                operation.Start(true);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            RepositoryResult result;
            if (exception != null)
            {
                result = new RepositoryResult(true, exception.Message, exception);
            }
            else
            {
                result = new RepositoryResult(false, null, null);
            }
            return result;
        }

        /// <summary>
        /// Wraps script text in a stream so it can go through RunScriptAsync. The await sits inside
        /// the using block so the stream stays open until the script has finished.
        /// </summary>
        private async static Task<RepositoryResult> RunScriptTextAsync(string script, IDataConnectionSupport connection, string database, IProgress progressTarget)
        {
            RepositoryResult result;
            using (MemoryStream scriptStream = new MemoryStream(script.Length))
            {
                // StreamWriter defaults to UTF-8 without a byte-order mark, which matches the
                // UTF-8 decoding the script operation is given. The capacity passed to
                // MemoryStream is only a starting size and grows for multi-byte characters.
                StreamWriter writer = new StreamWriter(scriptStream);
                writer.Write(script);
                writer.Flush();
                // Writing leaves the position at the end of the stream. Without this rewind the
                // operation would read an empty script.
                scriptStream.Position = 0L;
                result = await RunScriptAsync(scriptStream, connection, database, progressTarget);
            }
            return result;
        }

        private static RepositoryResult RunScriptText(string script, IDataConnectionSupport connection, string database, IProgress progressTarget)
        {
            RepositoryResult result;
            using (MemoryStream scriptStream = new MemoryStream(script.Length))
            {
                StreamWriter writer = new StreamWriter(scriptStream);
                writer.Write(script);
                writer.Flush();
                scriptStream.Position = 0L;
                result = RunScript(scriptStream, connection, database, progressTarget);
            }
            return result;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and their method returns before the
        /// refresh ends. Every exception is caught and traced here, because one escaping an async
        /// void method would go unhandled.
        /// </summary>
        private async void RefreshRepositoryAsync(IDataConnectionSupport connection)
        {
            try
            {
                IObjectRepository repository = await GetRepositoryAsync(connection, false);
                // The update starts from the first server-level root object. If there is none, the
                // index throws and the catch above traces it.
                IUpdateResult updateResult = await repository.UpdateAsync(repository.GetRootObjects(DbObjectType.Server)[0]);
                ObjectModelUpdated?.Invoke(updateResult);
            }
            catch (Exception ex)
            {
                ServiceManager.TraceException(null, ex);
            }
        }

        /// <summary>
        /// Unlike the async variant, exceptions from lookup, an empty root list or the update reach
        /// the caller.
        /// </summary>
        private void RefreshRepository(IDataConnectionSupport connection)
        {
            IObjectRepository repository = GetRepository(connection, false);
            IUpdateResult updateResult = repository.Update(repository.GetRootObjects(DbObjectType.Server)[0]);
            ObjectModelUpdated?.Invoke(updateResult);
        }

        /// <summary>
        /// Builds an in-memory schema model for a test class that the repository does not yet hold;
        /// nothing is written to the database. Its parent reference and UIDs point at the
        /// FrameworkInfo for the database. The UID is generated last, after Name and the parents
        /// are set on the model passed to the generator.
        /// </summary>
        private async Task<IDbObjectModel> CreateSchemaModelAsync(IDataConnectionSupport connection, string database, string testClass)
        {
            FrameworkInfo framework = await GetFrameworkAsync(connection, database);
            SqlSchemaModel schema = new SqlSchemaModel(framework.Location)
            {
                Name = testClass,
                Parent = new DbObjectReference
                {
                    Name = database,
                    ObjectType = DbObjectType.Database,
                    Object = framework,
                    Parent = framework.Parent
                },
                ParentUID = framework.UID,
                RootUID = framework.UID
            };
            schema.UID = _container.Resolve<IDbObjectUIDGenerator>().Generate(schema, null);
            return schema;
        }

        private IDbObjectModel CreateSchemaModel(IDataConnectionSupport connection, string database, string testClass)
        {
            FrameworkInfo framework = GetFramework(connection, database);
            SqlSchemaModel schema = new SqlSchemaModel(framework.Location)
            {
                Name = testClass,
                Parent = new DbObjectReference
                {
                    Name = database,
                    ObjectType = DbObjectType.Database,
                    Object = framework,
                    Parent = framework.Parent
                },
                ParentUID = framework.UID,
                RootUID = framework.UID
            };
            schema.UID = _container.Resolve<IDbObjectUIDGenerator>().Generate(schema, null);
            return schema;
        }

        /// <summary>
        /// Finds the schema whose name matches testClass through the name converter, not by plain
        /// string equality, or builds one in memory when none matches. It then makes a procedure
        /// model named by CorrectTestName under that schema, with ParentUID and RootUID both set to
        /// the schema's UID. The lookup uses the cached repository, so a schema created by a script
        /// that has not been refreshed yet is created here in memory.
        /// </summary>
        private async Task<IDbObjectModel> GetOrCreateProcedureModelAsync(IDataConnectionSupport connection, string database, string testClass, string testName)
        {
            IList<IDbObjectModel> testClasses = await GetTestsAsync(connection, database);
            IDbObjectModel model = testClasses.FirstOrDefault((IDbObjectModel m) => _nameConverter.Compare(m.Name, testClass) == 0);
            model = (model ?? await CreateSchemaModelAsync(connection, database, testClass));
            IDbObjectModel parent = model;
            SqlProcedureModel procedure = new SqlProcedureModel(new ObjectModelName(_nameConverter, (IServerInformation)null), parent.Location)
            {
                Name = ObjectExplorerRefresher.CorrectTestName(testName),
                Parent = new DbObjectReference
                {
                    Name = testClass,
                    ObjectType = DbObjectType.Schema,
                    Object = parent,
                    Parent = parent.Parent
                },
                ParentUID = parent.UID,
                RootUID = parent.UID
            };
            procedure.UID = _container.Resolve<IDbObjectUIDGenerator>().Generate(procedure, null);
            return procedure;
        }

        private IDbObjectModel GetOrCreateProcedureModel(IDataConnectionSupport connection, string database, string testClass, string testName)
        {
            IDbObjectModel model = GetTests(connection, database).FirstOrDefault((IDbObjectModel m) => _nameConverter.Compare(m.Name, testClass) == 0);
            model = (model ?? CreateSchemaModel(connection, database, testClass));
            IDbObjectModel parent = model;
            SqlProcedureModel procedure = new SqlProcedureModel(new ObjectModelName(_nameConverter, (IServerInformation)null), parent.Location)
            {
                Name = ObjectExplorerRefresher.CorrectTestName(testName),
                Parent = new DbObjectReference
                {
                    Name = testClass,
                    ObjectType = DbObjectType.Schema,
                    Object = parent,
                    Parent = parent.Parent
                },
                ParentUID = parent.UID,
                RootUID = parent.UID
            };
            procedure.UID = _container.Resolve<IDbObjectUIDGenerator>().Generate(procedure, null);
            return procedure;
        }

        /// <summary>
        /// Returns the members of the given type under a reference. A repository error caused by
        /// cancellation yields an empty list. Any other repository error is traced and rethrown,
        /// and the bare throw keeps its original stack trace.
        /// </summary>
        private async Task<IList<IDbObjectModel>> GetMembersAsync(IDataConnectionSupport connection, IDbObjectReference reference, DbObjectType type)
        {
            IObjectRepository repository = await GetRepositoryAsync(connection, false);
            try
            {
                return await repository.GetMembersAsync(reference, type);
            }
            catch (RepositoryException ex)
            {
                if (!HandleRepositoryException(ex))
                {
                    throw;
                }
                return new List<IDbObjectModel>();
            }
        }

        private IList<IDbObjectModel> GetMembers(IDataConnectionSupport connection, IDbObjectReference reference, DbObjectType type)
        {
            IObjectRepository repository = GetRepository(connection, false);
            try
            {
                return repository.GetMembers(reference, type);
            }
            catch (RepositoryException ex)
            {
                if (!HandleRepositoryException(ex))
                {
                    throw;
                }
                return new List<IDbObjectModel>();
            }
        }

        /// <summary>
        /// Returns true only when the inner exception is an OperationCanceledException, which is
        /// what lets callers swallow the error. For example, RepositoryException wrapping
        /// OperationCanceledException wrapping a DbException shows the database error to the user
        /// and returns true. RepositoryException wrapping an InvalidOperationException is traced
        /// and returns false, so the caller rethrows.
        /// </summary>
        private bool HandleRepositoryException(Exception exception)
        {
            bool canceled = exception.InnerException is OperationCanceledException;
            if (canceled && exception.InnerException.InnerException is DbException)
            {
                ServiceManager.Messages.ShowError(null, exception.InnerException.InnerException);
                return canceled;
            }
            ServiceManager.TraceException(null, exception);
            return canceled;
        }

        /// <summary>
        /// Returns the database-level root objects of the connection's repository. Passing force as
        /// true rebuilds the repository first.
        /// </summary>
        public async Task<IList<IDbObjectModel>> GetObjectsAsync(IDataConnectionSupport connection, bool force)
        {
            IObjectRepository repository = await GetRepositoryAsync(connection, force);
            return repository.GetRootObjects(DbObjectType.Database);
        }

        public IList<IDbObjectModel> GetObjects(IDataConnectionSupport connection, bool force)
        {
            return GetRepository(connection, force).GetRootObjects(DbObjectType.Database);
        }

        /// <summary>
        /// Returns the first database whose name matches through the name converter, using the
        /// cached repository. It returns null when nothing matches, and also when the match is not
        /// a FrameworkInfo, because of the as cast.
        /// </summary>
        public async Task<FrameworkInfo> GetFrameworkAsync(IDataConnectionSupport connection, string database)
        {
            foreach (IDbObjectModel model in await GetObjectsAsync(connection, false))
            {
                if (_nameConverter.Compare(model.Name, database) == 0)
                {
                    return model as FrameworkInfo;
                }
            }
            return null;
        }

        public FrameworkInfo GetFramework(IDataConnectionSupport connection, string database)
        {
            foreach (IDbObjectModel model in GetObjects(connection, false))
            {
                if (_nameConverter.Compare(model.Name, database) == 0)
                {
                    return model as FrameworkInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Test classes are the schemas of a database. The reference carries only the database name
        /// and type, with no parent.
        /// </summary>
        public Task<IList<IDbObjectModel>> GetTestsAsync(IDataConnectionSupport connection, string database)
        {
            DbObjectReference databaseReference = new DbObjectReference
            {
                Name = database,
                ObjectType = DbObjectType.Database
            };
            return GetMembersAsync(connection, databaseReference, DbObjectType.Schema);
        }

        public IList<IDbObjectModel> GetTests(IDataConnectionSupport connection, string database)
        {
            DbObjectReference databaseReference = new DbObjectReference
            {
                Name = database,
                ObjectType = DbObjectType.Database
            };
            return GetMembers(connection, databaseReference, DbObjectType.Schema);
        }

        /// <summary>
        /// Lists the procedures in one schema. The schema reference is nested under a reference to
        /// its database so the repository can locate it.
        /// </summary>
        public Task<IList<IDbObjectModel>> GetTestObjectsAsync(IDataConnectionSupport connection, string dbReference, string parent)
        {
            DbObjectReference schemaReference = new DbObjectReference
            {
                Name = parent,
                ObjectType = DbObjectType.Schema,
                Parent = new DbObjectReference
                {
                    Name = dbReference,
                    ObjectType = DbObjectType.Database
                }
            };
            return GetMembersAsync(connection, schemaReference, DbObjectType.Procedure);
        }

        public IList<IDbObjectModel> GetTestObjects(IDataConnectionSupport connection, string dbReference, string parent)
        {
            DbObjectReference schemaReference = new DbObjectReference
            {
                Name = parent,
                ObjectType = DbObjectType.Schema,
                Parent = new DbObjectReference
                {
                    Name = dbReference,
                    ObjectType = DbObjectType.Database
                }
            };
            return GetMembers(connection, schemaReference, DbObjectType.Procedure);
        }

        /// <summary>
        /// Collects the procedures of every schema in the database, one query per schema, each
        /// awaited in turn. Results keep the schema order, and a database with no schemas gives an
        /// empty list.
        /// </summary>
        public async Task<IList<IDbObjectModel>> GetTestObjectsAsync(IDataConnectionSupport connection, string dbReference)
        {
            IList<IDbObjectModel> schemas = await GetTestsAsync(connection, dbReference);
            List<IDbObjectModel> result = new List<IDbObjectModel>();
            foreach (IDbObjectModel item in schemas)
            {
                IList<IDbObjectModel> testProcedures = await GetTestObjectsAsync(connection, dbReference, item.Name);
                result.AddRange(testProcedures);
            }
            return result;
        }

        public IList<IDbObjectModel> GetTestObjects(IDataConnectionSupport connection, string dbReference)
        {
            IList<IDbObjectModel> schemas = GetTests(connection, dbReference);
            List<IDbObjectModel> result = new List<IDbObjectModel>();
            foreach (IDbObjectModel item in schemas)
            {
                IList<IDbObjectModel> testProcedures = GetTestObjects(connection, dbReference, item.Name);
                result.AddRange(testProcedures);
            }
            return result;
        }

        /// <summary>
        /// Picks the install script from the SQL Azure flag and the server version number. The
        /// refresh runs whether or not the script failed. Here it is not awaited, so the result
        /// comes back before the refresh ends and subscribers learn of the new model later through
        /// ObjectModelUpdated.
        /// </summary>
        public async Task<RepositoryResult> InstallFrameworkAsync(IDataConnectionSupport support, string database, IProgress progressTarget)
        {
            bool isSqlAzure = (bool)((IPropertyProvider)support.ServerInformation).GetProperty("IsSqlAzure");
            int serverVersion = support.ServerInformation.ServerVersionNumber;
            using (Stream script = ScriptLoader.BuildInstallScript(isSqlAzure, serverVersion))
            {
                RepositoryResult result = await RunScriptAsync(script, support, database, progressTarget);
                RefreshRepositoryAsync(support);
                return result;
            }
        }

        public RepositoryResult InstallFramework(IDataConnectionSupport support, string database, IProgress progressTarget)
        {
            bool isSqlAzure = (bool)((IPropertyProvider)support.ServerInformation).GetProperty("IsSqlAzure");
            int serverVersion = support.ServerInformation.ServerVersionNumber;
            using (Stream script = ScriptLoader.BuildInstallScript(isSqlAzure, serverVersion))
            {
                RepositoryResult result = RunScript(script, support, database, progressTarget);
                RefreshRepository(support);
                return result;
            }
        }

        /// <summary>
        /// The name is validated first so that both scripts use the same validated name. The header
        /// script runs against master on SQL Azure and against the connection's own database
        /// otherwise. Its result is not inspected; only the example script's result decides between
        /// showing the error and refreshing.
        /// </summary>
        public async Task<RepositoryResult> InstallSampleDatabaseAsync(IDataConnectionSupport support, string database, IProgress progressTarget)
        {
            database = _nameConverter.Validate(database, null);
            bool isSqlAzure = (bool)((IPropertyProvider)support.ServerInformation).GetProperty("IsSqlAzure");
            using (Stream headerScript = ScriptLoader.BuildExampleHeader(database, isSqlAzure))
            {
                string targetDatabase = isSqlAzure ? "master" : support.Database;
                await RunScriptAsync(headerScript, support, targetDatabase, progressTarget);
            }
            using (Stream exampleScript = ScriptLoader.GetExampleScript(database))
            {
                ServiceManager.Output.OutputString("General", TestSupportSR.InstallingSampleDatabase, false);
                RepositoryResult result = await RunScriptAsync(exampleScript, support, database, progressTarget);
                if (result.IsError)
                {
                    ServiceManager.Messages.ShowError(null, result.ErrorText);
                }
                else
                {
                    ServiceManager.Output.OutputString("General", TestSupportSR.SampleDatabaseInstalled, true);
                    RefreshRepositoryAsync(support);
                }
                return result;
            }
        }

        /// <summary>
        /// Runs the same steps synchronously, but the refresh after success is started through the
        /// async variant. The method therefore returns without waiting for that refresh.
        /// </summary>
        public RepositoryResult InstallSampleDatabase(IDataConnectionSupport support, string database, IProgress progressTarget)
        {
            database = _nameConverter.Validate(database, null);
            bool isSqlAzure = (bool)((IPropertyProvider)support.ServerInformation).GetProperty("IsSqlAzure");
            using (Stream headerScript = ScriptLoader.BuildExampleHeader(database, isSqlAzure))
            {
                string targetDatabase = isSqlAzure ? "master" : support.Database;
                RunScript(headerScript, support, targetDatabase, progressTarget);
            }
            using (Stream exampleScript = ScriptLoader.GetExampleScript(database))
            {
                ServiceManager.Output.OutputString("General", TestSupportSR.InstallingSampleDatabase, false);
                RepositoryResult result = RunScript(exampleScript, support, database, progressTarget);
                if (result.IsError)
                {
                    ServiceManager.Messages.ShowError(null, result.ErrorText);
                }
                else
                {
                    ServiceManager.Output.OutputString("General", TestSupportSR.SampleDatabaseInstalled, true);
                    RefreshRepositoryAsync(support);
                }
                return result;
            }
        }

        /// <summary>
        /// The uninstall script is fixed, with no choice by server version or SQL Azure. The
        /// repository is refreshed after the script whatever its outcome.
        /// </summary>
        public async Task<RepositoryResult> UninstallFrameworkAsync(IDataConnectionSupport support, string database, IProgress progressTarget)
        {
            using (Stream script = ScriptLoader.GetUninstallScript())
            {
                RepositoryResult result = await RunScriptAsync(script, support, database, progressTarget);
                RefreshRepositoryAsync(support);
                return result;
            }
        }

        public RepositoryResult UninstallFramework(IDataConnectionSupport support, string database, IProgress progressTarget)
        {
            using (Stream script = ScriptLoader.GetUninstallScript())
            {
                RepositoryResult result = RunScript(script, support, database, progressTarget);
                RefreshRepository(support);
                return result;
            }
        }

        /// <summary>
        /// The script switches to the database and calls tSQLt.NewTestClass only when no schema of
        /// that name exists, so repeating the call for an existing class does nothing. The database
        /// is escaped for a bracketed identifier and the class for an N'' literal. For example, a]b
        /// becomes [a]]b] and O'Neil becomes N'O''Neil'. The GO lines split the text into separate
        /// batches.
        /// </summary>
        public Task<RepositoryResult> CreateTestClassAsync(IDataConnectionSupport support, string database, string testClass, IProgress progressTarget)
        {
            return RunScriptTextAsync(string.Format(CultureInfo.InvariantCulture, "\r\nUSE [{0}];\r\nGO\r\nIF SCHEMA_ID(N'{1}') IS NULL\r\n  EXEC tSQLt.NewTestClass @ClassName=N'{1}';\r\nGO", EscapeIdentifier(database), EscapeLiteral(testClass)), support, database, progressTarget);
        }

        public RepositoryResult CreateTestClass(IDataConnectionSupport support, string database, string testClass, IProgress progressTarget)
        {
            return RunScriptText(string.Format(CultureInfo.InvariantCulture, "\r\nUSE [{0}];\r\nGO\r\nIF SCHEMA_ID(N'{1}') IS NULL\r\n  EXEC tSQLt.NewTestClass @ClassName=N'{1}';\r\nGO", EscapeIdentifier(database), EscapeLiteral(testClass)), support, database, progressTarget);
        }

        /// <summary>
        /// Doubling each closing bracket keeps the name inside [ ]. A null value passes through as
        /// null, which string.Format renders as an empty string.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value?.Replace("]", "]]");
        }

        /// <summary>
        /// Doubling each single quote keeps the value inside an N'' literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Runs the new-test script and then builds the procedure model whatever the script's
        /// outcome. It returns both, so the caller must check the result before trusting the model.
        /// No refresh happens in between, so the model comes from the repository's earlier content.
        /// </summary>
        public async Task<RepositoryResult<IDbObjectModel>> AddTestAsync(IDataConnectionSupport support, string database, string testClass, string testName, IProgress progressTarget)
        {
            RepositoryResult result = await RunScriptTextAsync(ObjectExplorerRefresher.GetNewTestScript(true, database, testClass, testName), support, database, progressTarget);
            IDbObjectModel model = await GetOrCreateProcedureModelAsync(support, database, testClass, testName);
            return new RepositoryResult<IDbObjectModel>(model, result);
        }

        public RepositoryResult<IDbObjectModel> AddTest(IDataConnectionSupport support, string database, string testClass, string testName, IProgress progressTarget)
        {
            RepositoryResult result = RunScriptText(ObjectExplorerRefresher.GetNewTestScript(true, database, testClass, testName), support, database, progressTarget);
            return new RepositoryResult<IDbObjectModel>(GetOrCreateProcedureModel(support, database, testClass, testName), result);
        }

        /// <summary>
        /// Uses the repository of the connection found through the test's own location. It asks the
        /// repository to load the test with a fixed criterion. Success returns true, a load
        /// canceled under the rules of HandleRepositoryException returns false, and any other
        /// repository error is rethrown.
        /// </summary>
        public async Task<bool> CanRunTestAsync(IDbObjectModel test)
        {
            IObjectRepository repository = await GetRepositoryAsync(test.Location.FindConnectionSupport(), false);
            ModelLoadUpInfo loadUpInfo = new ModelLoadUpInfo(test);
            loadUpInfo.Add(new ModelLoadUpCriteria
            {
                ContentType = default(ModelContentType),
                Content = (byte)5
            });
            try
            {
                await repository.LoadUpAsync(new List<ModelLoadUpInfo> { loadUpInfo }, null);
                return true;
            }
            catch (RepositoryException ex)
            {
                if (!HandleRepositoryException(ex))
                {
                    throw;
                }
                return false;
            }
        }

        public bool CanRunTest(IDbObjectModel test)
        {
            IObjectRepository repository = GetRepository(test.Location.FindConnectionSupport(), false);
            ModelLoadUpInfo loadUpInfo = new ModelLoadUpInfo(test);
            loadUpInfo.Add(new ModelLoadUpCriteria
            {
                ContentType = default(ModelContentType),
                Content = (byte)5
            });
            try
            {
                repository.LoadUp(new List<ModelLoadUpInfo> { loadUpInfo });
                return true;
            }
            catch (RepositoryException ex)
            {
                if (!HandleRepositoryException(ex))
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Adding the same delegate twice makes it run twice on each update, and each removal takes
        /// away one registration.
        /// </summary>
        public void AddUpdateCompletedHandler(Action<IUpdateResult> handler)
        {
            ObjectModelUpdated += handler;
        }

        public void RemoveUpdateCompletedHandler(Action<IUpdateResult> handler)
        {
            ObjectModelUpdated -= handler;
        }

        public void AddConnectionChangedHandler(Action<IDataConnectionSupport> handler)
        {
            ConnectionRemoved += handler;
        }

        public void RemoveConnectionChangedHandler(Action<IDataConnectionSupport> handler)
        {
            ConnectionRemoved -= handler;
        }

        /// <summary>
        /// Disposes every cached repository before unhooking from the connection service.
        /// </summary>
        public void Dispose()
        {
            foreach (KeyValuePair<string, IObjectRepository> pair in _repositories)
            {
                pair.Value.Dispose();
            }
            _connectionService.ConnectionRemoved -= OnConnectionRemoved;
        }

        /// <summary>
        /// Keyed by connection string and holding only repositories whose fill has completed.
        /// </summary>
        private readonly Dictionary<string, IObjectRepository> _repositories = new Dictionary<string, IObjectRepository>();

        private readonly IIocContainer _container;

        private readonly IDataConnectionService _connectionService;

        private readonly ISchemaObjectNameConverter _nameConverter;

        /// <summary>
        /// Raised after a repository refresh with the update result.
        /// </summary>
        private event Action<IUpdateResult> ObjectModelUpdated;

        /// <summary>
        /// Raised after a connection's cache entry has been dropped.
        /// </summary>
        private event Action<IDataConnectionSupport> ConnectionRemoved;
    }
}
