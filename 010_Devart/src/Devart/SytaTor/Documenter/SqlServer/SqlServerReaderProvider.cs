/*
 * Decides which SQL Server metadata readers a documentation run registers, based on server
 * version, platform flags from the server info, and which catalog classes the target database
 * actually uses. PrepareReaders runs two DISTINCT catalog queries and caches the class codes found
 * in database permissions and extended properties. The Fill methods later check those cached codes
 * through ShouldGetObjectsOfThisType and HasExtendedPropertiesOfClass, and skip readers whose
 * class never occurs. FillReaders branches on the server version and the context's parent type,
 * then hands off to server-level or database-level Fill helpers. Each helper creates readers,
 * links each one to the reader it needs by name through AddDependency, and registers them with the
 * context. If PrepareReaders has not filled the caches, every class check passes and all candidate
 * readers are added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Describe;
using Devart.SytaTor.Documenter.SqlServer.Readers;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.SqlServer
{
    /// <summary>
    /// One instance carries state from PrepareReaders into the later Fill calls through its three
    /// fields. isSysAdmin is never reset once it has a value, so a cached sysadmin answer lasts for
    /// the life of the instance.
    /// </summary>
    internal class SqlServerReaderProvider : IServerReaderProvider
    {
        /// <summary>
        /// Distinct class codes read from sys.database_permissions by PrepareReaders. While it is
        /// null, ShouldGetObjectsOfThisType returns true for every type, so no permission reader is
        /// filtered out.
        /// </summary>
        private List<int> permissionClasses;

        /// <summary>
        /// Distinct class codes read from sys.extended_properties by PrepareReaders. While it is
        /// null, HasExtendedPropertiesOfClass returns true for every class, so every
        /// extended-property block in FillExtendedPropertiesReaders is taken.
        /// </summary>
        private List<int> extendedPropertyClasses;

        /// <summary>
        /// Has three states: null until IsSysAdmin finds the sysadmin server-role model, then true
        /// or false. If the role model is missing it stays null, so the lookup runs again on the
        /// next call.
        /// </summary>
        private bool? isSysAdmin;

        /// <summary>
        /// Loads the two class-code caches from the target database so later Fill calls can skip
        /// readers with nothing to read. A command and a locked connection are shared by both
        /// queries and released together at the end.
        /// </summary>
        public void PrepareReaders(IDataConnectionSupport source, IServerReaderContext descriptionContext)
        {
            string databaseName = descriptionContext.GetDatabaseName();
            // With no database name the method leaves both caches as they were: null on a fresh
            // instance, which lets every later class check pass.
            if (string.IsNullOrEmpty(databaseName))
            {
                return;
            }

            // The container is chosen by the source's provider and is used only to resolve the
            // LockConnectionContext that describes the lock.
            IIocContainer container = ServiceManager.GetContainer(source.Provider);
            // The lock is bound to the named database and carries the given locker name. The
            // connection it returns must go back through UnlockConnection, which the finally block
            // does.
            IDbConnectionExtension connectionExtension = source.LockConnection(container.Resolve<LockConnectionContext>(container).SetDatabase(databaseName, null).AddLocker("ReadUncommitedConnectionLocker"));
            // The command starts with empty text because each query's text is passed to
            // QueryHelper.ExecuteReader. The next line attaches it to the locked connection by
            // casting both extension objects to their ADO.NET interfaces.
            IDbCommandExtension dbCommandExtension = source.CreateCommand(string.Empty);
            ((IDbCommand)dbCommandExtension).Connection = (IDbConnection)connectionExtension;
            // The finally block disposes the command and unlocks the connection even when a query
            // throws. The exception itself still reaches the caller.
            try
            {
                // The list is assigned before its query runs. If reading fails partway, the field
                // keeps a non-null, partly filled list, and ShouldGetObjectsOfThisType treats that
                // list as complete. The capacity of 10 is only an initial size.
                permissionClasses = new List<int>(10);
                // DISTINCT keeps each class code to one row. The using block closes this reader
                // before the same command runs the second query, because the command and
                // connection are shared.
                using (IDataReader dataReader = QueryHelper.ExecuteReader(dbCommandExtension, "SELECT DISTINCT class FROM sys.database_permissions"))
                {
                    while (dataReader.Read())
                    {
                        // The class column is converted to an int from whatever integer type the
                        // server returns it as.
                        permissionClasses.Add(Convert.ToInt32(dataReader.GetValue(0)));
                    }
                }

                // Same pattern as the permissions list, here feeding HasExtendedPropertiesOfClass.
                // The same partial-list case applies if this query fails partway.
                extendedPropertyClasses = new List<int>(10);
                using (IDataReader dataReader = QueryHelper.ExecuteReader(dbCommandExtension, "SELECT DISTINCT class FROM sys.extended_properties"))
                {
                    while (dataReader.Read())
                    {
                        extendedPropertyClasses.Add(Convert.ToInt32(dataReader.GetValue(0)));
                    }
                }
            }
            finally
            {
                ((IDisposable)dbCommandExtension).Dispose();
                // The unlock comes after the command is disposed, so the command is no longer
                // using the connection when it is released.
                source.UnlockConnection(connectionExtension);
            }
        }

        /// <summary>
        /// Returns a new model for the given location on every call; nothing is cached or checked
        /// here.
        /// </summary>
        public IDbObjectModel GetServerModel(ILocation objectLocation)
        {
            return new SqlServerModel(objectLocation);
        }

        /// <summary>
        /// The checks run in order and the first match wins. For example, a ServerVersionNumber of
        /// 8000000 makes IsSqlServer2000 true, so only a ServerReader is added whatever the parent
        /// type is. For newer servers, a parent that is neither Server nor Database adds no readers
        /// at all.
        /// </summary>
        public void FillReaders(IServerReaderContext context)
        {
            if (IsSqlServer2000(context))
            {
                // Passes false where FillServerReaders passes the IsSysAdmin result, so on this
                // path the sysadmin lookup against context.Models never runs.
                ServerReader serverReader = new ServerReader(false);
                context.AddReader(serverReader);
            }
            else if (context.Parent.Type == DbObjectType.Server)
            {
                FillServerReaders(context);
            }
            else if (context.Parent.Type == DbObjectType.Database)
            {
                // This DatabaseReader is not registered on this path. It only supplies the Name
                // that the database-level readers list as their dependency.
                DatabaseReader databaseReader = new DatabaseReader();
                FillDatabaseObjectsReaders(context, databaseReader);
            }
        }

        /// <summary>
        /// Registers the server-level readers: configuration and search readers where the platform
        /// allows, then the ServerReader → DatabaseReader chain with schemas and database size
        /// hanging off it. It is virtual, so subclasses can replace this set.
        /// </summary>
        protected virtual void FillServerReaders(IServerReaderContext context)
        {
            // Computed once and used twice: it guards the configuration and search block, and it
            // guards the size reader at the end.
            bool isNotAzure = !IsSqlAzure(context);
            if (isNotAzure)
            {
                // Fabric is checked separately from Azure, so a non-Azure Fabric target still gets
                // the search readers but no configuration reader.
                if (!IsMicrosoftFabric(context))
                {
                    context.AddReader(new ServerConfigurationReader());
                }

                // Only for ServerVersionNumber of 9000000 or more. For example, 8000000 skips this
                // block, 10500000 enters it.
                if (IsSqlServer2005AndLater(context))
                {
                    ServerSearchReader serverSearchReader = new ServerSearchReader();
                    context.AddReader(serverSearchReader);
                    // The true argument builds the server-level variant. FillFullTextSearchReaders
                    // builds the database-level one with false and makes it depend on
                    // DatabaseSearchReader instead.
                    SearchItemsReader searchItemsReader = new SearchItemsReader(true);
                    searchItemsReader.AddDependency(serverSearchReader.Name);
                    context.AddReader(searchItemsReader);
                }
            }

            // IsSysAdmin searches context.Models for the sysadmin role, so the result depends on
            // which models the context holds at the moment this runs. Once computed, the answer is
            // cached for the later DatabaseOptionsReader check.
            ServerReader serverReader = new ServerReader(IsSysAdmin(context));
            context.AddReader(serverReader);
            DatabaseReader databaseReader = new DatabaseReader();
            // Dependencies are recorded by reader Name, so the DatabaseReader depends on whatever
            // reader has the ServerReader's name, not on this object reference.
            databaseReader.AddDependency(serverReader.Name);
            context.AddReader(databaseReader);
            // serverLevel true selects the server-level constructors of both schema readers. The
            // database path passes false.
            FillSchemasReaders(context, databaseReader, true);
            // When reached through FillReaders, IsSqlServer2000 is already false because that case
            // returns earlier. The check only matters if a subclass or other caller invokes this
            // method directly.
            if (isNotAzure && !IsSqlServer2000(context) && !IsMicrosoftFabric(context))
            {
                DatabaseSizeReader databaseSizeReader = new DatabaseSizeReader();
                databaseSizeReader.AddDependency(databaseReader.Name);
                context.AddReader(databaseSizeReader);
            }
        }

        /// <summary>
        /// Registers every database-level reader in a fixed sequence of helpers. Each helper links
        /// its root reader to either databaseReader or objectsReader, and links child readers to
        /// their own root. Most helpers apply their own version or platform filters. Permissions
        /// and extended properties are also narrowed by the class-code caches from PrepareReaders.
        /// </summary>
        private void FillDatabaseObjectsReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            // The && operators stop at the first false test, so IsSysAdmin, which reads
            // context.Models, is reached only on 2008+ non-Azure servers. Unlike most readers,
            // DatabaseOptionsReader gets no dependency.
            if (IsSqlServer2008AndLater(context) && !IsSqlAzure(context) && IsSysAdmin(context))
            {
                context.AddReader(new DatabaseOptionsReader());
            }

            // DatabaseSettingsReader is added with no dependency. It is skipped on both Azure and
            // Fabric targets.
            if (!IsSqlAzure(context) && !IsMicrosoftFabric(context))
            {
                context.AddReader(new DatabaseSettingsReader());
            }

            // ObjectsReader depends on the database reader and is the parent that most
            // object-level helpers below link their roots to.
            ObjectsReader objectsReader = new ObjectsReader();
            objectsReader.AddDependency(databaseReader.Name);
            context.AddReader(objectsReader);
            FillDatabaseUsersAndRolesReaders(context, databaseReader);
            FillFullTextSearchReaders(context, databaseReader);
            // serverLevel false selects the database-level schema readers. The helper still skips
            // Azure, 2000 and Fabric targets.
            FillSchemasReaders(context, databaseReader, false);
            FillStorageReaders(context, databaseReader);
            FillQueuesReaders(context, objectsReader);
            FillUserDataTypesReaders(context, objectsReader);
            FillTablesReaders(context, objectsReader);
            FillViewsReaders(context, objectsReader);
            FillTableValuedFunctionsReaders(context, objectsReader);
            FillProceduresReaders(context, objectsReader);
            FillPermissionsReaders(context, databaseReader);
            FillRuleReaders(context, databaseReader, objectsReader);
            FillTriggersReaders(context, objectsReader);
            FillSequencesReaders(context, objectsReader);
            FillFullTextIndexesReaders(context, databaseReader, objectsReader);
            FillRoutinesReaders(context, objectsReader);
            FillXmlSchemasReaders(context, databaseReader);
            FillSecurityReaders(context, databaseReader);
            FillDefaultsReaders(context, databaseReader);
            FillAuditReaders(context, databaseReader);
            FillPropertyListsReaders(context, databaseReader);
            FillPartitionsReaders(context, databaseReader);
            FillExtendedPropertiesReaders(context, databaseReader, objectsReader);
            FillDatabaseScopedConfigurationReaders(context, databaseReader);
        }

        /// <summary>
        /// Gated on the server reporting support for the "SearchPropertyList" property rather than
        /// on a version number. Property readers hang off the list reader, not off the database
        /// reader.
        /// </summary>
        protected void FillPropertyListsReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (!((IPropertyProvider)context.ServerInfo).IsPropertySupported("SearchPropertyList"))
            {
                return;
            }

            SearchPropertyListsReader searchPropertyListsReader = new SearchPropertyListsReader();
            searchPropertyListsReader.AddDependency(databaseReader.Name);
            context.AddReader(searchPropertyListsReader);
            SearchPropertiesReader searchPropertiesReader = new SearchPropertiesReader();
            searchPropertiesReader.AddDependency(searchPropertyListsReader.Name);
            context.AddReader(searchPropertiesReader);
        }

        /// <summary>
        /// Skipped for ServerVersionNumber below 9000000. Role members depend on the users reader,
        /// so they are linked to users rather than directly to the database.
        /// </summary>
        protected void FillDatabaseUsersAndRolesReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (IsSqlServer2000(context))
            {
                return;
            }

            DatabaseUsersReader databaseUsersReader = new DatabaseUsersReader();
            databaseUsersReader.AddDependency(databaseReader.Name);
            context.AddReader(databaseUsersReader);
            DatabaseRoleMembersReader databaseRoleMembersReader = new DatabaseRoleMembersReader();
            databaseRoleMembersReader.AddDependency(databaseUsersReader.Name);
            context.AddReader(databaseRoleMembersReader);
        }

        /// <summary>
        /// Used at both levels; serverLevel is passed to both the schema reader and the
        /// schema-owners reader, so the pair always matches. Skipped on Azure, 2000 and Fabric, so
        /// a Fabric server gets no schema readers at either level.
        /// </summary>
        protected void FillSchemasReaders(IServerReaderContext context, DatabaseReader databaseReader, bool serverLevel)
        {
            if (IsSqlAzure(context) || IsSqlServer2000(context) || IsMicrosoftFabric(context))
            {
                return;
            }

            SchemasReader schemasReader = new SchemasReader(serverLevel);
            schemasReader.AddDependency(databaseReader.Name);
            context.AddReader(schemasReader);
            SchemaOwnersReader schemaOwnersReader = new SchemaOwnersReader(serverLevel);
            schemaOwnersReader.AddDependency(schemasReader.Name);
            context.AddReader(schemaOwnersReader);
        }

        /// <summary>
        /// User data types are always added. CLR types need a version of 9000000 or more, and table
        /// types need 10000000 or more and a non-Synapse server. For example, 9500000 gives user
        /// and CLR types but no table-type readers.
        /// </summary>
        protected void FillUserDataTypesReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            UserDataTypesReader userDataTypesReader = new UserDataTypesReader();
            userDataTypesReader.AddDependency(objectsReader.Name);
            context.AddReader(userDataTypesReader);
            if (IsSqlServer2005AndLater(context))
            {
                ClrTypesReader clrTypesReader = new ClrTypesReader();
                clrTypesReader.AddDependency(objectsReader.Name);
                context.AddReader(clrTypesReader);
            }

            if (IsSqlServer2008AndLater(context))
            {
                object isAzureSynapse = ((IPropertyProvider)context.ServerInfo).GetProperty("IsAzureSynapse");
                // A missing or non-bool "IsAzureSynapse" value counts as not Synapse, so the
                // table-type readers are still added in that case.
                if (!(isAzureSynapse is bool) || !(bool)isAzureSynapse)
                {
                    TableTypesReader tableTypesReader = new TableTypesReader();
                    TableTypeColumnsReader tableTypeColumnsReader = new TableTypeColumnsReader();
                    TableTypeIndexesReader tableTypeIndexesReader = new TableTypeIndexesReader();
                    // The same IndexColumnsReader class serves tables, views, functions and table
                    // types. The DbObjectType argument picks which one, here user table types.
                    IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.UserTableType);
                    TableTypeConstraintsReader tableTypeConstraintsReader = new TableTypeConstraintsReader();
                    TableTypeChecksReader tableTypeChecksReader = new TableTypeChecksReader();
                    // All links are set before any reader is added. Columns, indexes, constraints
                    // and checks depend on the table-types reader, and index columns depend on the
                    // index reader.
                    tableTypesReader.AddDependency(objectsReader.Name);
                    tableTypeColumnsReader.AddDependency(tableTypesReader.Name);
                    tableTypeIndexesReader.AddDependency(tableTypesReader.Name);
                    indexColumnsReader.AddDependency(tableTypeIndexesReader.Name);
                    tableTypeConstraintsReader.AddDependency(tableTypesReader.Name);
                    tableTypeChecksReader.AddDependency(tableTypesReader.Name);
                    context.AddReader(tableTypesReader);
                    context.AddReader(tableTypeColumnsReader);
                    context.AddReader(tableTypeIndexesReader);
                    context.AddReader(indexColumnsReader);
                    context.AddReader(tableTypeConstraintsReader);
                    context.AddReader(tableTypeChecksReader);
                }
            }
        }

        protected void FillStorageReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            // Gated on the "SupportsFileGroup" capability. File groups and data files both depend
            // only on the database reader, not on each other.
            if (!((IPropertyProvider)context.ServerInfo).IsPropertySupported("SupportsFileGroup"))
            {
                return;
            }

            FileGroupsReader fileGroupsReader = new FileGroupsReader();
            fileGroupsReader.AddDependency(databaseReader.Name);
            context.AddReader(fileGroupsReader);
            DataFilesReader dataFilesReader = new DataFilesReader();
            dataFilesReader.AddDependency(databaseReader.Name);
            context.AddReader(dataFilesReader);
        }

        /// <summary>
        /// Added with no version or platform checks. The two search readers and the catalog reader
        /// share the database reader as parent, while search items depend on the database search
        /// reader.
        /// </summary>
        protected void FillFullTextSearchReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            FullTextCatalogsReader fullTextCatalogsReader = new FullTextCatalogsReader();
            fullTextCatalogsReader.AddDependency(databaseReader.Name);
            DatabaseSearchReader databaseSearchReader = new DatabaseSearchReader();
            databaseSearchReader.AddDependency(databaseReader.Name);
            SearchItemsReader searchItemsReader = new SearchItemsReader(false);
            searchItemsReader.AddDependency(databaseSearchReader.Name);
            context.AddReader(fullTextCatalogsReader);
            context.AddReader(databaseSearchReader);
            context.AddReader(searchItemsReader);
            // Receives both roots so the full-text extended-property reader can depend on each of
            // them.
            FillFullTextSearchExtendedPropertiesReaders(context, fullTextCatalogsReader, databaseSearchReader);
        }

        /// <summary>
        /// Registers rules, database triggers and events, plan guides, event notifications and, on
        /// 2008+, change tracking. Skipped entirely on Azure and 2000. Only
        /// ObjectEventNotificationsReader hangs off the objects reader; the rest hang off the
        /// database reader or their own parent.
        /// </summary>
        protected void FillRuleReaders(IServerReaderContext context, DatabaseReader databaseReader, ObjectsReader objectsReader)
        {
            if (IsSqlAzure(context) || IsSqlServer2000(context))
            {
                return;
            }

            RulesReader rulesReader = new RulesReader();
            rulesReader.AddDependency(databaseReader.Name);
            context.AddReader(rulesReader);
            DatabaseTriggersReader databaseTriggersReader = new DatabaseTriggersReader();
            DatabaseTriggerEventsReader databaseTriggerEventsReader = new DatabaseTriggerEventsReader();
            // The event reader is linked to the trigger reader's Name before the trigger reader
            // itself is linked. This works because AddDependency takes only a name, which is
            // already set.
            databaseTriggerEventsReader.AddDependency(databaseTriggersReader.Name);
            databaseTriggersReader.AddDependency(databaseReader.Name);
            context.AddReader(databaseTriggersReader);
            context.AddReader(databaseTriggerEventsReader);
            PlanGuidesReader planGuidesReader = new PlanGuidesReader();
            PlanGuideHintsReader planGuideHintsReader = new PlanGuideHintsReader();
            planGuidesReader.AddDependency(databaseReader.Name);
            planGuideHintsReader.AddDependency(planGuidesReader.Name);
            context.AddReader(planGuidesReader);
            context.AddReader(planGuideHintsReader);
            EventNotificationsReader eventNotificationsReader = new EventNotificationsReader();
            eventNotificationsReader.AddDependency(databaseReader.Name);
            context.AddReader(eventNotificationsReader);
            DatabaseEventsReader databaseEventsReader = new DatabaseEventsReader();
            databaseEventsReader.AddDependency(databaseReader.Name);
            context.AddReader(databaseEventsReader);
            ObjectEventNotificationsReader objectEventNotificationsReader = new ObjectEventNotificationsReader();
            objectEventNotificationsReader.AddDependency(objectsReader.Name);
            context.AddReader(objectEventNotificationsReader);
            // Change tracking needs a ServerVersionNumber of 10000000 or more; for example 9000000
            // skips it.
            if (IsSqlServer2008AndLater(context))
            {
                ChangeTrackingReader changeTrackingReader = new ChangeTrackingReader();
                changeTrackingReader.AddDependency(databaseReader.Name);
                context.AddReader(changeTrackingReader);
            }

            // Reached only after the Azure and 2000 checks above, so these extended-property
            // readers inherit those exclusions.
            FillRuleExtendedPropertiesReaders(context, databaseReader);
        }

        /// <summary>
        /// Adds seven extended-property readers, all depending on the database reader. Only the
        /// "ExtendedProperty" capability gates them; the class-code cache is not consulted, unlike
        /// FillExtendedPropertiesReaders.
        /// </summary>
        protected void FillRuleExtendedPropertiesReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (!((IPropertyProvider)context.ServerInfo).IsPropertySupported("ExtendedProperty"))
            {
                return;
            }

            RuleExtendedPropertiesReader ruleExtendedPropertiesReader = new RuleExtendedPropertiesReader();
            ruleExtendedPropertiesReader.AddDependency(databaseReader.Name);
            DefaultExtendedPropertiesReader defaultExtendedPropertiesReader = new DefaultExtendedPropertiesReader();
            defaultExtendedPropertiesReader.AddDependency(databaseReader.Name);
            PlanGuideExtendedPropertiesReader planGuideExtendedPropertiesReader = new PlanGuideExtendedPropertiesReader();
            planGuideExtendedPropertiesReader.AddDependency(databaseReader.Name);
            DatabaseTriggerExtendedPropertiesReader databaseTriggerExtendedPropertiesReader = new DatabaseTriggerExtendedPropertiesReader();
            databaseTriggerExtendedPropertiesReader.AddDependency(databaseReader.Name);
            EventNotificationExtendedPropertiesReader eventNotificationExtendedPropertiesReader = new EventNotificationExtendedPropertiesReader();
            eventNotificationExtendedPropertiesReader.AddDependency(databaseReader.Name);
            DatabaseEventExtendedPropertiesReader databaseEventExtendedPropertiesReader = new DatabaseEventExtendedPropertiesReader();
            databaseEventExtendedPropertiesReader.AddDependency(databaseReader.Name);
            ChangeTrackingExtendedPropertiesReader changeTrackingExtendedPropertiesReader = new ChangeTrackingExtendedPropertiesReader();
            changeTrackingExtendedPropertiesReader.AddDependency(databaseReader.Name);
            context.AddReader(ruleExtendedPropertiesReader);
            context.AddReader(defaultExtendedPropertiesReader);
            context.AddReader(planGuideExtendedPropertiesReader);
            context.AddReader(databaseTriggerExtendedPropertiesReader);
            context.AddReader(eventNotificationExtendedPropertiesReader);
            context.AddReader(databaseEventExtendedPropertiesReader);
            context.AddReader(changeTrackingExtendedPropertiesReader);
        }

        /// <summary>
        /// Same exclusions as the rule readers: nothing is added on Azure or for versions below
        /// 9000000.
        /// </summary>
        protected void FillDefaultsReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (IsSqlAzure(context) || IsSqlServer2000(context))
            {
                return;
            }

            DefaultsReader defaultsReader = new DefaultsReader();
            defaultsReader.AddDependency(databaseReader.Name);
            context.AddReader(defaultsReader);
        }

        /// <summary>
        /// Added on every database path with no version or platform check, linked to the objects
        /// reader.
        /// </summary>
        protected void FillTriggersReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            TriggersReader triggersReader = new TriggersReader();
            triggersReader.AddDependency(objectsReader.Name);
            context.AddReader(triggersReader);
        }

        /// <summary>
        /// Public, unlike its sibling helpers. Azure is checked first, then the version must be
        /// 11000000 or more. For example, 10500000 adds nothing.
        /// </summary>
        public void FillSequencesReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            if (IsSqlAzure(context))
            {
                return;
            }

            if (IsSqlServer2012AndLater(context))
            {
                SequencesReader sequencesReader = new SequencesReader();
                sequencesReader.AddDependency(objectsReader.Name);
                context.AddReader(sequencesReader);
            }
        }

        /// <summary>
        /// Registers tables and their child readers. Columns, indexes, storage, checks, defaults,
        /// statistics and foreign keys depend on the tables reader. Index columns, filters, storage
        /// details, statistics columns and foreign-key columns each depend on their own parent.
        /// </summary>
        protected void FillTablesReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            TablesReader tablesReader = new TablesReader();
            tablesReader.AddDependency(objectsReader.Name);
            context.AddReader(tablesReader);
            TableColumnsReader tableColumnsReader = new TableColumnsReader();
            tableColumnsReader.AddDependency(tablesReader.Name);
            context.AddReader(tableColumnsReader);
            IndexesReader indexesReader = new IndexesReader();
            indexesReader.AddDependency(tablesReader.Name);
            context.AddReader(indexesReader);
            IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.Table);
            indexColumnsReader.AddDependency(indexesReader.Name);
            context.AddReader(indexColumnsReader);
            // Index filters need 2008+ and a non-Synapse server; a missing or non-bool
            // "IsAzureSynapse" value counts as not Synapse.
            if (IsSqlServer2008AndLater(context))
            {
                object isAzureSynapse = ((IPropertyProvider)context.ServerInfo).GetProperty("IsAzureSynapse");
                if (!(isAzureSynapse is bool) || !(bool)isAzureSynapse)
                {
                    IndexFiltersReader indexFiltersReader = new IndexFiltersReader(DbObjectType.Table);
                    indexFiltersReader.AddDependency(indexesReader.Name);
                    context.AddReader(indexFiltersReader);
                }
            }

            // Storage readers are left out on Azure; the details reader depends on the storage
            // reader rather than on tables.
            if (!IsSqlAzure(context))
            {
                ObjectStorageReader objectStorageReader = new ObjectStorageReader(DbObjectType.Table);
                objectStorageReader.AddDependency(tablesReader.Name);
                context.AddReader(objectStorageReader);
                ObjectStorageDetailsReader objectStorageDetailsReader = new ObjectStorageDetailsReader(DbObjectType.Table);
                objectStorageDetailsReader.AddDependency(objectStorageReader.Name);
                context.AddReader(objectStorageDetailsReader);
            }

            ChecksReader checksReader = new ChecksReader(DbObjectType.Table);
            checksReader.AddDependency(tablesReader.Name);
            context.AddReader(checksReader);
            ColumnDefaultsReader columnDefaultsReader = new ColumnDefaultsReader(DbObjectType.Table);
            columnDefaultsReader.AddDependency(tablesReader.Name);
            context.AddReader(columnDefaultsReader);
            StatisticsReader statisticsReader = new StatisticsReader(DbObjectType.Table);
            statisticsReader.AddDependency(tablesReader.Name);
            context.AddReader(statisticsReader);
            StatisticsColumnsReader statisticsColumnsReader = new StatisticsColumnsReader(DbObjectType.Table);
            statisticsColumnsReader.AddDependency(statisticsReader.Name);
            context.AddReader(statisticsColumnsReader);
            ForeignKeysReader foreignKeysReader = new ForeignKeysReader();
            foreignKeysReader.AddDependency(tablesReader.Name);
            context.AddReader(foreignKeysReader);
            ForeignKeyColumnsReader foreignKeyColumnsReader = new ForeignKeyColumnsReader();
            foreignKeyColumnsReader.AddDependency(foreignKeysReader.Name);
            context.AddReader(foreignKeyColumnsReader);
        }

        /// <summary>
        /// Registers views and their child readers. Columns, statistics and indexes hang off the
        /// views reader, and storage is added only when the server is not Azure. The
        /// DbObjectType.View argument reuses the table-oriented reader classes for views.
        /// </summary>
        protected void FillViewsReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            ViewsReader viewsReader = new ViewsReader();
            viewsReader.AddDependency(objectsReader.Name);
            context.AddReader(viewsReader);
            ObjectColumnsReader objectColumnsReader = new ObjectColumnsReader(DbObjectType.View);
            objectColumnsReader.AddDependency(viewsReader.Name);
            context.AddReader(objectColumnsReader);
            StatisticsReader statisticsReader = new StatisticsReader(DbObjectType.View);
            statisticsReader.AddDependency(viewsReader.Name);
            context.AddReader(statisticsReader);
            StatisticsColumnsReader statisticsColumnsReader = new StatisticsColumnsReader(DbObjectType.View);
            statisticsColumnsReader.AddDependency(statisticsReader.Name);
            context.AddReader(statisticsColumnsReader);
            ViewIndexesReader viewIndexesReader = new ViewIndexesReader();
            viewIndexesReader.AddDependency(viewsReader.Name);
            context.AddReader(viewIndexesReader);
            IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.View);
            indexColumnsReader.AddDependency(viewIndexesReader.Name);
            context.AddReader(indexColumnsReader);
            if (!IsSqlAzure(context))
            {
                ObjectStorageReader objectStorageReader = new ObjectStorageReader(DbObjectType.View);
                objectStorageReader.AddDependency(viewsReader.Name);
                context.AddReader(objectStorageReader);
                ObjectStorageDetailsReader objectStorageDetailsReader = new ObjectStorageDetailsReader(DbObjectType.View);
                objectStorageDetailsReader.AddDependency(objectStorageReader.Name);
                context.AddReader(objectStorageDetailsReader);
            }
        }

        /// <summary>
        /// Takes ServerReaderBase because only its Name is used. Skipped on 2000 and Azure.
        /// </summary>
        protected void FillDatabaseScopedConfigurationReaders(IServerReaderContext context, ServerReaderBase databaseReader)
        {
            if (IsSqlServer2000(context) || IsSqlAzure(context))
            {
                return;
            }

            DatabaseScopedConfigurationReader databaseScopedConfigurationReader = new DatabaseScopedConfigurationReader();
            databaseScopedConfigurationReader.AddDependency(databaseReader.Name);
            context.AddReader(databaseScopedConfigurationReader);
        }

        /// <summary>
        /// All seven readers are linked before any is added. Parameters, columns, indexes, checks
        /// and defaults depend on the function reader, and index columns depend on the
        /// function-index reader.
        /// </summary>
        protected void FillTableValuedFunctionsReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            TableValuedFunctionsReader tableValuedFunctionsReader = new TableValuedFunctionsReader();
            tableValuedFunctionsReader.AddDependency(objectsReader.Name);
            FunctionParametersReader functionParametersReader = new FunctionParametersReader();
            functionParametersReader.AddDependency(tableValuedFunctionsReader.Name);
            ObjectColumnsReader objectColumnsReader = new ObjectColumnsReader(DbObjectType.TableValuedFunction);
            objectColumnsReader.AddDependency(tableValuedFunctionsReader.Name);
            FunctionIndexesReader functionIndexesReader = new FunctionIndexesReader();
            functionIndexesReader.AddDependency(tableValuedFunctionsReader.Name);
            IndexColumnsReader indexColumnsReader = new IndexColumnsReader(DbObjectType.TableValuedFunction);
            indexColumnsReader.AddDependency(functionIndexesReader.Name);
            ChecksReader checksReader = new ChecksReader(DbObjectType.TableValuedFunction);
            checksReader.AddDependency(tableValuedFunctionsReader.Name);
            ColumnDefaultsReader columnDefaultsReader = new ColumnDefaultsReader(DbObjectType.TableValuedFunction);
            columnDefaultsReader.AddDependency(tableValuedFunctionsReader.Name);
            context.AddReader(tableValuedFunctionsReader);
            context.AddReader(functionParametersReader);
            context.AddReader(objectColumnsReader);
            context.AddReader(functionIndexesReader);
            context.AddReader(indexColumnsReader);
            context.AddReader(checksReader);
            context.AddReader(columnDefaultsReader);
        }

        /// <summary>
        /// Adds one permissions reader per securable type whose class code appears in the cache.
        /// For example, if PrepareReaders found only 0 and 1, the Database check passes, Schema (3)
        /// and Certificate (25) fail, and the object and type readers are added regardless. Types
        /// that are not in ShouldGetObjectsOfThisType's mapping would throw there.
        /// </summary>
        protected void FillPermissionsReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            // One variable is reused, but each branch assigns a new instance before linking and
            // adding it, so no reader is added twice.
            PermissionsReader permissionsReader;
            // The nine types in this block are checked only on servers that are not Azure.
            if (!IsSqlAzure(context))
            {
                if (ShouldGetObjectsOfThisType(DbObjectType.MessageType))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.MessageType);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.Contract))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.Contract);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.Service))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.Service);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.RemoteServiceBinding))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.RemoteServiceBinding);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.Route))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.Route);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.FulltextCatalog))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.FulltextCatalog);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.AsymmetricKey))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.AsymmetricKey);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.SymmetricKey))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.SymmetricKey);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }

                if (ShouldGetObjectsOfThisType(DbObjectType.Certificate))
                {
                    permissionsReader = new PermissionsReader(DbObjectType.Certificate);
                    permissionsReader.AddDependency(databaseReader.Name);
                    context.AddReader(permissionsReader);
                }
            }

            // DatabasePermissionsReader is stored in the PermissionsReader variable, so it is the
            // same kind of reader. Its guard maps to class code 0.
            if (ShouldGetObjectsOfThisType(DbObjectType.Database))
            {
                permissionsReader = new DatabasePermissionsReader();
                permissionsReader.AddDependency(databaseReader.Name);
                context.AddReader(permissionsReader);
            }

            // Object permissions skip the class check and are added for every database.
            permissionsReader = new ObjectPermissionsReader();
            permissionsReader.AddDependency(databaseReader.Name);
            context.AddReader(permissionsReader);
            if (ShouldGetObjectsOfThisType(DbObjectType.Schema))
            {
                permissionsReader = new PermissionsReader(DbObjectType.Schema);
                permissionsReader.AddDependency(databaseReader.Name);
                context.AddReader(permissionsReader);
            }

            if (ShouldGetObjectsOfThisType(DbObjectType.DatabasePrincipals))
            {
                permissionsReader = new PermissionsReader(DbObjectType.DatabasePrincipals);
                permissionsReader.AddDependency(databaseReader.Name);
                context.AddReader(permissionsReader);
            }

            if (ShouldGetObjectsOfThisType(DbObjectType.Assembly))
            {
                permissionsReader = new PermissionsReader(DbObjectType.Assembly);
                permissionsReader.AddDependency(databaseReader.Name);
                context.AddReader(permissionsReader);
            }

            // Type permissions are added without a class check, even though
            // ShouldGetObjectsOfThisType maps AllDataTypes to its own code.
            permissionsReader = new TypePermissionsReader();
            permissionsReader.AddDependency(databaseReader.Name);
            context.AddReader(permissionsReader);
            if (ShouldGetObjectsOfThisType(DbObjectType.XmlSchemaCollection))
            {
                permissionsReader = new PermissionsReader(DbObjectType.XmlSchemaCollection);
                permissionsReader.AddDependency(databaseReader.Name);
                context.AddReader(permissionsReader);
            }
        }

        /// <summary>
        /// The parameters, dependencies and definitions readers all depend on the procedures
        /// reader; it is linked to the objects reader itself.
        /// </summary>
        protected void FillProceduresReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            ProceduresReader proceduresReader = new ProceduresReader();
            proceduresReader.AddDependency(objectsReader.Name);
            ProcedureParametersReader procedureParametersReader = new ProcedureParametersReader();
            procedureParametersReader.AddDependency(proceduresReader.Name);
            ProcedureDependenciesReader procedureDependenciesReader = new ProcedureDependenciesReader();
            procedureDependenciesReader.AddDependency(proceduresReader.Name);
            ProcedureDefinitionsReader procedureDefinitionsReader = new ProcedureDefinitionsReader();
            procedureDefinitionsReader.AddDependency(proceduresReader.Name);
            context.AddReader(proceduresReader);
            context.AddReader(procedureParametersReader);
            context.AddReader(procedureDependenciesReader);
            context.AddReader(procedureDefinitionsReader);
        }

        /// <summary>
        /// The check here is the reverse of the table-type one: it returns only when
        /// "IsAzureSynapse" is a bool true. A missing or non-bool value lets the readers through.
        /// </summary>
        protected void FillFullTextIndexesReaders(IServerReaderContext context, DatabaseReader databaseReader, ObjectsReader objectsReader)
        {
            object isAzureSynapse = ((IPropertyProvider)context.ServerInfo).GetProperty("IsAzureSynapse");
            if (isAzureSynapse is bool && (bool)isAzureSynapse)
            {
                return;
            }

            FullTextIndexesReader fullTextIndexesReader = new FullTextIndexesReader();
            // Full-text indexes hang off the objects reader while stoplists hang off the database
            // reader; each child reader depends on its own parent.
            fullTextIndexesReader.AddDependency(objectsReader.Name);
            FullTextIndexColumnsReader fullTextIndexColumnsReader = new FullTextIndexColumnsReader();
            fullTextIndexColumnsReader.AddDependency(fullTextIndexesReader.Name);
            FullTextStoplistsReader fullTextStoplistsReader = new FullTextStoplistsReader();
            fullTextStoplistsReader.AddDependency(databaseReader.Name);
            FullTextStopwordsReader fullTextStopwordsReader = new FullTextStopwordsReader();
            fullTextStopwordsReader.AddDependency(fullTextStoplistsReader.Name);
            context.AddReader(fullTextIndexesReader);
            context.AddReader(fullTextIndexColumnsReader);
            context.AddReader(fullTextStoplistsReader);
            context.AddReader(fullTextStopwordsReader);
        }

        /// <summary>
        /// Both the scalar-function and definition readers depend directly on the objects reader,
        /// not on each other.
        /// </summary>
        protected void FillRoutinesReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            ScalarFunctionsReader scalarFunctionsReader = new ScalarFunctionsReader();
            scalarFunctionsReader.AddDependency(objectsReader.Name);
            FunctionDefinitionsReader functionDefinitionsReader = new FunctionDefinitionsReader();
            functionDefinitionsReader.AddDependency(objectsReader.Name);
            context.AddReader(scalarFunctionsReader);
            context.AddReader(functionDefinitionsReader);
        }

        /// <summary>
        /// XML schema collections are skipped only on Azure; there is no version check.
        /// </summary>
        protected void FillXmlSchemasReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (IsSqlAzure(context))
            {
                return;
            }

            XmlSchemaCollectionsReader xmlSchemaCollectionsReader = new XmlSchemaCollectionsReader();
            xmlSchemaCollectionsReader.AddDependency(databaseReader.Name);
            context.AddReader(xmlSchemaCollectionsReader);
        }

        /// <summary>
        /// Audit specifications need a non-Azure server with a version of 10000000 or more. The
        /// details reader depends on the specifications reader.
        /// </summary>
        protected void FillAuditReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (IsSqlAzure(context))
            {
                return;
            }

            if (IsSqlServer2008AndLater(context))
            {
                AuditSpecificationsReader auditSpecificationsReader = new AuditSpecificationsReader();
                auditSpecificationsReader.AddDependency(databaseReader.Name);
                context.AddReader(auditSpecificationsReader);
                AuditSpecificationDetailsReader auditSpecificationDetailsReader = new AuditSpecificationDetailsReader();
                auditSpecificationDetailsReader.AddDependency(auditSpecificationsReader.Name);
                context.AddReader(auditSpecificationDetailsReader);
            }
        }

        /// <summary>
        /// Uses the IsAzureSynapse helper, which unboxes the property directly, unlike the "is
        /// bool" checks used elsewhere. Range values depend on partition functions, and scheme file
        /// groups depend on partition schemes.
        /// </summary>
        protected void FillPartitionsReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (IsSqlServer2000(context) || IsAzureSynapse(context))
            {
                return;
            }

            PartitionFunctionsReader partitionFunctionsReader = new PartitionFunctionsReader();
            partitionFunctionsReader.AddDependency(databaseReader.Name);
            context.AddReader(partitionFunctionsReader);
            PartitionRangeValuesReader partitionRangeValuesReader = new PartitionRangeValuesReader();
            partitionRangeValuesReader.AddDependency(partitionFunctionsReader.Name);
            context.AddReader(partitionRangeValuesReader);
            PartitionSchemesReader partitionSchemesReader = new PartitionSchemesReader();
            partitionSchemesReader.AddDependency(databaseReader.Name);
            context.AddReader(partitionSchemesReader);
            PartitionSchemeFileGroupsReader partitionSchemeFileGroupsReader = new PartitionSchemeFileGroupsReader();
            partitionSchemeFileGroupsReader.AddDependency(partitionSchemesReader.Name);
            context.AddReader(partitionSchemeFileGroupsReader);
        }

        /// <summary>
        /// Private, unlike its sibling helpers. Certificate users depend on certificates. Keys
        /// depend on the database reader and are added between the two certificate readers.
        /// </summary>
        private void FillSecurityReaders(IServerReaderContext context, DatabaseReader databaseReader)
        {
            if (IsSqlAzure(context) || IsSqlServer2000(context))
            {
                return;
            }

            CertificatesReader certificatesReader = new CertificatesReader();
            certificatesReader.AddDependency(databaseReader.Name);
            CertificateUsersReader certificateUsersReader = new CertificateUsersReader();
            certificateUsersReader.AddDependency(certificatesReader.Name);
            KeysReader keysReader = new KeysReader();
            keysReader.AddDependency(databaseReader.Name);
            context.AddReader(certificatesReader);
            context.AddReader(keysReader);
            context.AddReader(certificateUsersReader);
        }

        /// <summary>
        /// Queues hang off the objects reader and are skipped on 2000 and Azure.
        /// </summary>
        protected void FillQueuesReaders(IServerReaderContext context, ObjectsReader objectsReader)
        {
            if (IsSqlServer2000(context) || IsSqlAzure(context))
            {
                return;
            }

            QueuesReader queuesReader = new QueuesReader();
            queuesReader.AddDependency(objectsReader.Name);
            context.AddReader(queuesReader);
        }

        /// <summary>
        /// The reader depends on both the catalog and the database-search readers by name.
        /// </summary>
        protected void FillFullTextSearchExtendedPropertiesReaders(IServerReaderContext context, FullTextCatalogsReader fullTextCatalogsReader, DatabaseSearchReader databaseSearchReader)
        {
            if (((IPropertyProvider)context.ServerInfo).IsPropertySupported("ExtendedProperty"))
            {
                FullTextExtendedPropertiesReader fullTextExtendedPropertiesReader = new FullTextExtendedPropertiesReader();
                fullTextExtendedPropertiesReader.AddDependency(fullTextCatalogsReader.Name);
                fullTextExtendedPropertiesReader.AddDependency(databaseSearchReader.Name);
                context.AddReader(fullTextExtendedPropertiesReader);
            }
        }

        /// <summary>
        /// Each block is gated on a class code from sys.extended_properties. For example, if
        /// PrepareReaders found {0, 1}, only the database reader and the four object, column,
        /// constraint and trigger readers are added. When the cache is null, every block runs.
        /// </summary>
        protected void FillExtendedPropertiesReaders(IServerReaderContext context, DatabaseReader databaseReader, ObjectsReader objectsReader)
        {
            if (IsSqlServer2000(context) || !((IPropertyProvider)context.ServerInfo).IsPropertySupported("ExtendedProperty"))
            {
                return;
            }

            if (HasExtendedPropertiesOfClass(0))
            {
                DatabaseExtendedPropertiesReader databaseExtendedPropertiesReader = new DatabaseExtendedPropertiesReader();
                databaseExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(databaseExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(1))
            {
                ObjectExtendedPropertiesReader objectExtendedPropertiesReader = new ObjectExtendedPropertiesReader();
                objectExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(objectExtendedPropertiesReader);
                ColumnExtendedPropertiesReader columnExtendedPropertiesReader = new ColumnExtendedPropertiesReader();
                columnExtendedPropertiesReader.AddDependency(objectsReader.Name);
                context.AddReader(columnExtendedPropertiesReader);
                ConstraintExtendedPropertiesReader constraintExtendedPropertiesReader = new ConstraintExtendedPropertiesReader();
                constraintExtendedPropertiesReader.AddDependency(objectsReader.Name);
                context.AddReader(constraintExtendedPropertiesReader);
                ObjectTriggerExtendedPropertiesReader objectTriggerExtendedPropertiesReader = new ObjectTriggerExtendedPropertiesReader();
                objectTriggerExtendedPropertiesReader.AddDependency(objectsReader.Name);
                context.AddReader(objectTriggerExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(3))
            {
                SchemaExtendedPropertiesReader schemaExtendedPropertiesReader = new SchemaExtendedPropertiesReader();
                schemaExtendedPropertiesReader.AddDependency(objectsReader.Name);
                context.AddReader(schemaExtendedPropertiesReader);
            }

            // Needs both 2008+ and class 8. The dependency name comes from a new
            // TableTypeColumnsReader that is not added here; it only supplies a Name.
            if (IsSqlServer2008AndLater(context) && HasExtendedPropertiesOfClass(8))
            {
                TableTypeColumnExtendedPropertiesReader tableTypeColumnExtendedPropertiesReader = new TableTypeColumnExtendedPropertiesReader();
                TableTypeColumnsReader tableTypeColumnsReader = new TableTypeColumnsReader();
                tableTypeColumnExtendedPropertiesReader.AddDependency(tableTypeColumnsReader.Name);
                context.AddReader(tableTypeColumnExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(7))
            {
                IndexExtendedPropertiesReader indexExtendedPropertiesReader = new IndexExtendedPropertiesReader();
                indexExtendedPropertiesReader.AddDependency(objectsReader.Name);
                context.AddReader(indexExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(2))
            {
                ParameterExtendedPropertiesReader parameterExtendedPropertiesReader = new ParameterExtendedPropertiesReader();
                parameterExtendedPropertiesReader.AddDependency(objectsReader.Name);
                context.AddReader(parameterExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(21))
            {
                PartitionFunctionExtendedPropertiesReader partitionFunctionExtendedPropertiesReader = new PartitionFunctionExtendedPropertiesReader();
                partitionFunctionExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(partitionFunctionExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(20))
            {
                DataSpaceExtendedPropertiesReader dataSpaceExtendedPropertiesReader = new DataSpaceExtendedPropertiesReader();
                dataSpaceExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(dataSpaceExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(10))
            {
                XmlSchemaCollectionExtendedPropertiesReader xmlSchemaCollectionExtendedPropertiesReader = new XmlSchemaCollectionExtendedPropertiesReader();
                xmlSchemaCollectionExtendedPropertiesReader.AddDependency(objectsReader.Name);
                context.AddReader(xmlSchemaCollectionExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(25))
            {
                CertificateExtendedPropertiesReader certificateExtendedPropertiesReader = new CertificateExtendedPropertiesReader();
                certificateExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(certificateExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(26))
            {
                AsymmetricKeyExtendedPropertiesReader asymmetricKeyExtendedPropertiesReader = new AsymmetricKeyExtendedPropertiesReader();
                asymmetricKeyExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(asymmetricKeyExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(24))
            {
                SymmetricKeyExtendedPropertiesReader symmetricKeyExtendedPropertiesReader = new SymmetricKeyExtendedPropertiesReader();
                symmetricKeyExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(symmetricKeyExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(5))
            {
                AssemblyExtendedPropertiesReader assemblyExtendedPropertiesReader = new AssemblyExtendedPropertiesReader();
                assemblyExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(assemblyExtendedPropertiesReader);
            }

            if (HasExtendedPropertiesOfClass(4))
            {
                DatabasePrincipalExtendedPropertiesReader databasePrincipalExtendedPropertiesReader = new DatabasePrincipalExtendedPropertiesReader();
                databasePrincipalExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(databasePrincipalExtendedPropertiesReader);
            }

            // Class 6 adds the general, table-type and user-type readers together; the table-type
            // reader is added only on 2008+.
            if (HasExtendedPropertiesOfClass(6))
            {
                TypeExtendedPropertiesReader typeExtendedPropertiesReader = new TypeExtendedPropertiesReader();
                typeExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(typeExtendedPropertiesReader);
                if (IsSqlServer2008AndLater(context))
                {
                    TableTypeExtendedPropertiesReader tableTypeExtendedPropertiesReader = new TableTypeExtendedPropertiesReader();
                    tableTypeExtendedPropertiesReader.AddDependency(databaseReader.Name);
                    context.AddReader(tableTypeExtendedPropertiesReader);
                }

                UserTypeExtendedPropertiesReader userTypeExtendedPropertiesReader = new UserTypeExtendedPropertiesReader();
                userTypeExtendedPropertiesReader.AddDependency(databaseReader.Name);
                context.AddReader(userTypeExtendedPropertiesReader);
            }
        }

        /// <summary>
        /// True when either Fabric property is set. Both values are unboxed directly to bool.
        /// </summary>
        private bool IsMicrosoftFabric(IServerReaderContext context)
        {
            return (bool)((IPropertyProvider)context.ServerInfo).GetProperty("IsFabricWarehouse") || (bool)((IPropertyProvider)context.ServerInfo).GetProperty("IsSqlDatabaseInMicrosoftFabric");
        }

        private bool IsAzureSynapse(IServerReaderContext context)
        {
            return (bool)((IPropertyProvider)context.ServerInfo).GetProperty("IsAzureSynapse");
        }

        private bool IsSqlAzure(IServerReaderContext context)
        {
            return (bool)((IPropertyProvider)context.ServerInfo).GetProperty("IsSqlAzure");
        }

        /// <summary>
        /// This check and IsSqlServer2005AndLater are exact complements. For example, 8000000 is
        /// below 9000000, so this returns true and the 2005 check returns false.
        /// </summary>
        private bool IsSqlServer2000(IServerReaderContext context)
        {
            return context.ServerInfo.ServerVersionNumber < 9000000;
        }

        private bool IsSqlServer2005AndLater(IServerReaderContext context)
        {
            return context.ServerInfo.ServerVersionNumber >= 9000000;
        }

        /// <summary>
        /// For example, 10000000 passes; 9999999 fails.
        /// </summary>
        private bool IsSqlServer2008AndLater(IServerReaderContext context)
        {
            return context.ServerInfo.ServerVersionNumber >= 10000000;
        }

        /// <summary>
        /// For example, 10500000 fails this check but passes the 2008 and 2005 checks.
        /// </summary>
        private bool IsSqlServer2012AndLater(IServerReaderContext context)
        {
            return context.ServerInfo.ServerVersionNumber >= 11000000;
        }

        /// <summary>
        /// Finds the ServerRole model named "sysadmin" in context.Models, which requires the
        /// concrete ServerReaderContext type. It then looks for a User reference whose name equals
        /// the "CurrentLogin" property. If there is no such role model, it returns false without
        /// caching, so a later call can still find the role.
        /// </summary>
        private bool IsSysAdmin(IServerReaderContext context)
        {
            if (!isSysAdmin.HasValue)
            {
                string currentUserName = (string)((IPropertyProvider)context.ServerInfo).GetProperty("CurrentLogin");
                IDbObjectModel dbObjectModel = ((ServerReaderContext)context).Models.FirstOrDefault((IDbObjectModel m) => m.Type == DbObjectType.ServerRole && m.Name == "sysadmin");
                if (dbObjectModel == null)
                {
                    return false;
                }

                // The name match uses string ==, which is ordinal and case-sensitive, so a login
                // that differs only in case does not count as a member.
                isSysAdmin = dbObjectModel.References.FirstOrDefault((IDbObjectReference r) => r.ObjectType == DbObjectType.User && r.Name == currentUserName) != null;
            }

            return isSysAdmin.Value;
        }

        /// <summary>
        /// Turns a securable type into a permission class code and checks it against the cache.
        /// When the cache is null, every type passes.
        /// </summary>
        private bool ShouldGetObjectsOfThisType(DbObjectType dbObjectType)
        {
            if (permissionClasses == null)
            {
                return true;
            }

            int permissionClass = 1;
            if (dbObjectType == DbObjectType.Database)
            {
                permissionClass = 0;
            }
            else if (dbObjectType == DbObjectType.Schema)
            {
                permissionClass = 3;
            }
            else if (dbObjectType == DbObjectType.DatabasePrincipals)
            {
                permissionClass = 4;
            }
            else if (dbObjectType == DbObjectType.Assembly)
            {
                permissionClass = 5;
            }
            else if (dbObjectType == DbObjectType.AllDataTypes)
            {
                permissionClass = 6;
            }
            else if (dbObjectType == DbObjectType.XmlSchemaCollection)
            {
                permissionClass = 10;
            }
            else if (dbObjectType == DbObjectType.MessageType)
            {
                permissionClass = 15;
            }
            else if (dbObjectType == DbObjectType.Contract)
            {
                permissionClass = 16;
            }
            else if (dbObjectType == DbObjectType.Service)
            {
                permissionClass = 17;
            }
            else if (dbObjectType == DbObjectType.RemoteServiceBinding)
            {
                permissionClass = 18;
            }
            else if (dbObjectType == DbObjectType.Route)
            {
                permissionClass = 19;
            }
            else if (dbObjectType == DbObjectType.FulltextCatalog)
            {
                permissionClass = 23;
            }
            else if (dbObjectType == DbObjectType.SymmetricKey)
            {
                permissionClass = 24;
            }
            else if (dbObjectType == DbObjectType.Certificate)
            {
                permissionClass = 25;
            }
            else if (dbObjectType == DbObjectType.AsymmetricKey)
            {
                permissionClass = 26;
            }
            else if (dbObjectType == DbObjectType.Server)
            {
                permissionClass = 100;
            }
            else if (dbObjectType == DbObjectType.ServerPrincipals)
            {
                permissionClass = 101;
            }
            else
            {
                // Types that are not in this chain, such as Table, throw ArgumentException instead
                // of being treated as absent.
                if (dbObjectType != DbObjectType.Endpoint)
                {
                    throw new ArgumentException("Unknown object type " + dbObjectType.ToString());
                }

                permissionClass = 105;
            }

            // A linear search of the distinct codes; the list stays small because of DISTINCT.
            return permissionClasses.Contains(permissionClass);
        }

        /// <summary>
        /// For example, with a cache of {0, 1}, class 1 returns true and class 7 returns false.
        /// </summary>
        private bool HasExtendedPropertiesOfClass(int propertyClass)
        {
            if (extendedPropertyClasses == null)
            {
                return true;
            }

            return extendedPropertyClasses.Contains(propertyClass);
        }
    }
}
