/*
 * Sets SQL Server source-control comparison defaults and converts a repository of object models
 * into the flat list of database objects that comparison works on. SqlSourceControlOptions
 * resolves schema and data comparison options from the comparison service's container and overlays
 * fixed values on them, both at construction and on each SetDefaults.
 * SqlSourceControlRepository.GetDbObjects walks the database models and transforms their
 * database-level and schema-level members into objects. It optionally decrypts them, then groups
 * them by ObjectType to build the database's security and update the versioning table before
 * appending them to the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.SourceControl;
using Devart.Shell;

namespace Ks
{
    class SqlSourceControlOptions : SourceControlOptionsBase
    {
        public SqlSourceControlOptions(IIocContainer container)
        {
            // Both option objects come from the container of the resolved IComparisonService, not
            // from the container passed in.
            base.SchemaComparisonOptions = container.Resolve <IComparisonService>().Container.Resolve <ISchemaComparisonOptions>();
            base.DataComparisonOptions = container.Resolve <IComparisonService>().Container.Resolve <IDataComparisonOptions>();
            base.SchemaComparisonOptions.SetDefaults();
            // The schema options are reset to their own defaults first, so the fixed values set by
            // ApplyDefaults win.
            ApplyDefaults();
        }

        /// <summary>
        /// Base defaults run first so that ApplyDefaults overwrites them; reversing the two calls
        /// would lose these values.
        /// </summary>
        public override void SetDefaults()
        {
            base.SetDefaults();
            ApplyDefaults();
        }

        private void ApplyDefaults()
        {
            this.SchemaComparisonOptions.SetValue("SynchronizeType", default(SynchronizeType));
            this.SchemaComparisonOptions.SetValue("CanSqlExecutorAddError", false);
            this.SchemaComparisonOptions.SetValue("IgnorePermissions", false);
            this.SchemaComparisonOptions.SetValue("IgnoreComments", false);
            this.SchemaComparisonOptions.SetValue("QuoteObjectNames", true);
            this.SchemaComparisonOptions.SetValue("BackupDatabase", false);
            this.SchemaComparisonOptions.SetValue("UseCreateOrAlter", false);
            this.SchemaComparisonOptions.SetValue("IgnoreSignatures", true);
            this.SchemaComparisonOptions.SetValue("IgnoreTemporalHistoryTable", false);
            this.SchemaComparisonOptions.ScriptsFolderStructureOptions.SetDefaults();

            this.DataComparisonOptions.SetValue("BackupDatabase", false);
            this.DataComparisonOptions.SetValue("DisableForeignKeys", true);
            this.DataComparisonOptions.SetValue("DisableDmlTriggers", true);
            this.DataComparisonOptions.SetValue("RestoreForeignKeyAsIs", true);
            this.DataComparisonOptions.SetValue("CompareClrTypesAsBinary", true);
            this.DataComparisonOptions.SetValue("IgnoreTemporalTableSysColumns", true);
            this.DataComparisonOptions.SetValue("IgnoreTimestampColumns", true);
        }
    }
    class SqlSourceControlRepository: SourceControlRepository
    {
        /// <summary>
        /// Used for the security setup of every database, instead of the connection each database
        /// object carries.
        /// </summary>
        private readonly IDataConnectionSupport connectionSupport;
        public SqlSourceControlRepository(IObjectRepository repository, IDataConnectionSupport connectionSupport, IServerInformation serverInformation, String databaseName): base(repository, serverInformation, databaseName)
        {
            this.connectionSupport = connectionSupport;
        }

        /// <summary>
        /// With DatabaseName null, every database model is processed; otherwise only models whose
        /// name compares equal under the converter's BindDropNames rules. The database object
        /// itself is not added to the result, only its members. Each database's members are fully
        /// processed, including security and versioning, before the next database starts.
        /// </summary>
        protected override IList<IDbObject> GetDbObjects()
        {
            Devart.Shell.Common.Tracer.WriteInfoLine("Source Control ComparisonUtils.GetDbObjects is started");
            var container = ServiceManager.GetContainer(Constants.SqlProviderId);
            var objects = new List<IDbObject>();
            var schemaObjectNameConverter = container.Resolve <ISchemaObjectNameConverter>();
            var transformer = container.Resolve <IDbObjectTransformer>();
            // Created once and shared by both member passes. A null predicate keeps every object.
            Predicate <IDbObject> isSystemObject = container.Resolve <ISystemObjectRemover>().CreateSystemObjectRemover();
            foreach (IDbObjectModel databaseModel in this.Repository.GetRootObjects(DbObjectType.Database))
            {
                if (DatabaseName != null && schemaObjectNameConverter.Compare(databaseModel.Name, DatabaseName, ValidateOptions.BindDropNames) != 0)
                {
                    continue;
                }

                IDbObject database = transformer.ToDbObjectFromModel(container, databaseModel, ServerInformation);
                var databaseObjects = new List<IDbObject>();

                AddDatabaseLevelObjects(databaseModel, database, databaseObjects, container, ServerInformation, transformer, isSystemObject);

                AddSchemaObjects(databaseModel, database, databaseObjects, container, ServerInformation, transformer, isSystemObject);

                // Decryption runs only when a decryptor is registered and the database has a
                // connection; it receives only the objects of the current database.
                if (container.IsRegistered <ISourceObjectDecryptor>() && ((IConnectionProvider)database).ConnectionSupport != null)
                {
                    container.Resolve <ISourceObjectDecryptor>().DecryptObjects(database.Name, databaseObjects, ((IConnectionProvider)database).ConnectionSupport);
                }

                ProcessDatabaseObjects(database, databaseObjects, container, databaseModel);
                objects.AddRange(databaseObjects);
            }

            Devart.Shell.Common.Tracer.WriteInfoLine("Source Control ComparisonUtils.GetDbObjects is done");
            return objects;
        }

        /// <summary>
        /// Groups objects by their ObjectType string so that security setup and the
        /// versioning-table update can look them up by type name. The dictionary is local and
        /// rebuilt for each database; security is set up first, then the same groups go to
        /// UpdateVersionigTable.
        /// </summary>
        private void ProcessDatabaseObjects(IDbObject database, IList <IDbObject> objects, IIocContainer container, IDbObjectModel databaseModel)
        {
            IDictionary <String, IList <IDbObject> > objectsByType = new Dictionary <String, IList <IDbObject> >();
            foreach (IDbObject dbObject in objects)
            {
                if (!objectsByType.ContainsKey(dbObject.ObjectType))
                {
                    objectsByType.Add(dbObject.ObjectType, new List <IDbObject>());
                }
                objectsByType[dbObject.ObjectType].Add(dbObject);
            }

            SetupSecurity(database, objectsByType, container, databaseModel);
            SqlDbObjectUtils.UpdateVersionigTable(objectsByType);
        }
        /// <summary>
        /// The database object must be a SqlDatabase, or the cast throws. Security is filled from
        /// the grouped principals before fast privilege access is enabled and before it is attached
        /// to the database.
        /// </summary>
        private void SetupSecurity(IDbObject database, IDictionary <string, IList <IDbObject> > objectsByType, IIocContainer container, IDbObjectModel databaseModel)
        {
            SqlSourceControlSecurity security = new SqlSourceControlSecurity(container, connectionSupport, connectionSupport.ServerInformation);
            FillSecurity(security, objectsByType, databaseModel);
            security.EnableFastObjectPrivilegesAccess();
            ((SqlDatabase)database).Security = security;

            if (objectsByType.TryGetValue("DatabaseRole", out var databaseRoles))
            {
                var applicationRoles = databaseRoles.Where(role => role.ObjectType == "ApplicationRole").ToList();
                if (applicationRoles != null && applicationRoles.Count > 0)
                {
                    if (!objectsByType.ContainsKey("ApplicationRole"))
                    {
                        objectsByType["ApplicationRole"] = new List <IDbObject>();
                    }
                    foreach (var role in applicationRoles)
                    {
                        objectsByType["DatabaseRole"].Remove(role);
                        objectsByType["ApplicationRole"].Add(role);
                    }
                }
            }
        }

        /// <summary>
        /// Each foreach casts its elements, so every object under User must be a SqlUser, and every
        /// object under ApplicationRole and DatabaseRole must be a SqlRole. Application roles are
        /// added before database roles.
        /// </summary>
        private static void FillSecurity(SqlSourceControlSecurity security, IDictionary <string, IList <IDbObject> > objectsByType, IDbObjectModel databaseModel)
        {
            if (objectsByType.TryGetValue("User", out var principals))
            {
                foreach (SqlUser user in principals)
                {
                    security.Users.Add(user);
                }
            }
            if (objectsByType.TryGetValue("ApplicationRole", out principals))
            {
                foreach (SqlRole applicationRole in principals)
                {
                    security.Roles.Add(applicationRole);
                }
            }
            if (objectsByType.TryGetValue("DatabaseRole", out principals))
            {
                foreach (SqlRole databaseRole in principals)
                {
                    security.Roles.Add(databaseRole);
                }
            }
            // Keeps only permissions whose grantee did not resolve to an object but whose target
            // did. These are grouped by grantee name into one PermissionPrincipal per name.
            // Example: two such permissions for grantee A and one for B give two principals, with
            // A holding two permissions.
            IEnumerable <Devart.SytaTor.DbObjectModels.SqlServer.SqlPermissionModel> permissions = databaseModel.Members.GetMembersOfType(DbObjectType.Permission).OfType <Devart.SytaTor.DbObjectModels.SqlServer.SqlPermissionModel>().Where(p => p.Grantee.Object == null && p.Target.Object != null);
            security.GetPermissionPrincipals().AddRange(permissions.GroupBy(p => p.Grantee.Name).Select(grantee => (IDbPrincipal)new PermissionPrincipal(grantee.Key, grantee)));
        }

        /// <summary>
        /// The mask selects the database-level types listed below. Each kept object gets its
        /// Database set; database as IDatabase leaves that null if the database object does not
        /// implement IDatabase.
        /// </summary>
        private void AddDatabaseLevelObjects(IDbObjectModel databaseModel, IDbObject database, List <IDbObject> objects, IIocContainer container, IServerInformation serverInformation, IDbObjectTransformer transformer, Predicate <IDbObject> isSystemObject)
        {
            var mask = DbObjectType.Trigger | DbObjectType.DdlTrigger | DbObjectType.Assembly | DbObjectType.FulltextCatalog | DbObjectType.MessageType | DbObjectType.Queue | DbObjectType.Contract | DbObjectType.Service | DbObjectType.Route | DbObjectType.RemoteServiceBinding | DbObjectType.EventNotification | DbObjectType.FulltextStoplist | DbObjectType.PartitionScheme | DbObjectType.PartitionFunction | DbObjectType.User | DbObjectType.ApplicationRole | DbObjectType.DatabaseRole | DbObjectType.SearchPropertyList | DbObjectType.BrokerPriority | DbObjectType.ColumnMasterKey | DbObjectType.ColumnEncryptionKey;
            foreach (IDbObjectModel model in databaseModel.Members.GetMembersByMask(mask))
            {
                IDbObject dbObject = transformer.ToDbObjectFromModel(container, model, serverInformation);
                if (isSystemObject != null && isSystemObject(dbObject))
                {
                    continue;
                }
                ((DbObject)dbObject).Database = database as IDatabase;
                objects.Add(dbObject);
            }
        }

        /// <summary>
        /// Each schema object is added before its members, so a schema precedes its contents in the
        /// list. A schema filtered out as a system object is dropped, but its members are still
        /// checked one by one. Unlike its members, the schema object does not get its Database set
        /// here.
        /// </summary>
        private void AddSchemaObjects(IDbObjectModel databaseModel, IDbObject database, List <IDbObject> objects, IIocContainer container, IServerInformation serverInformation, IDbObjectTransformer transformer, Predicate <IDbObject> isSystemObject)
        {
            foreach (IDbObjectModel schemaModel in databaseModel.Members.GetMembersOfType(DbObjectType.Schema))
            {
                IDbObject dbObject = transformer.ToDbObjectFromModel(container, schemaModel, serverInformation);
                if (isSystemObject == null || !isSystemObject(dbObject))
                {
                    objects.Add(dbObject);
                }
                // Each XOR flips that type's bit in All. This removes extended properties,
                // triggers, unique keys, indexes and columns from the mask wherever All has those
                // bits set.
                var mask = DbObjectType.All ^ DbObjectType.ExtendedProperty ^ DbObjectType.Trigger ^ DbObjectType.UniqueKey ^ DbObjectType.Index ^ DbObjectType.Column;
                var members = schemaModel.Members.GetMembersByMask(mask);
                // Presizes the list to the member count when there are members.
                var schemaObjects = members.Count > 0 ? new List <IDbObject>(members.Count) : new List <IDbObject>();
                foreach (IDbObjectModel memberModel in members)
                {
                    dbObject = transformer.ToDbObjectFromModel(container, memberModel, serverInformation);
                    if (isSystemObject != null && isSystemObject(dbObject))
                    {
                        continue;
                    }
                    ((DbObject)dbObject).Database = database as IDatabase;
                    schemaObjects.Add(dbObject);
                }
                objects.AddRange(schemaObjects);
            }
        }
    }
}
