/*
 * Loads SQL Server permission rows from catalog views into SqlPermissionModel objects, with one
 * describe per kind of securable. For the general class, GetQuery builds a query over
 * sys.database_permissions whose class filter, target view and join column come from
 * GetQueryParameters, chosen by the securable type given at construction. BeforeFetch must run
 * before Read, because Read makes the root model stored in _database the Parent of each
 * permission. Read parses state, owner and grantee from each row, then calls the virtual
 * AddDescribeField to fill Target. The server and database subclasses replace the query with fixed
 * text.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace vA
{
    internal class PermissionsDescribe : xi
    {
        /// <summary>
        /// The securable type: it picks the query parameters and is the type given to the target
        /// reference.
        /// </summary>
        private DbObjectType _cls;
        /// <summary>
        /// Selects the root model in BeforeFetch, and in Read decides whether owners and grantees
        /// are looked up as server principals or as database principals.
        /// </summary>
        private DbObjectType _parentType;
        /// <summary>
        /// Stays null until BeforeFetch runs.
        /// </summary>
        protected IDbObjectModel _database;

        /// <summary>
        /// Public form for database-level securables: the describe name is the type's string
        /// followed by " Permissions", and the parent type is Database.
        /// </summary>
        public PermissionsDescribe(DbObjectType cls)
            : this(string.Format("{0} Permissions", cls), cls, DbObjectType.Database)
        {
        }

        protected PermissionsDescribe(string describeName, DbObjectType cls, DbObjectType parentType)
            : base(describeName)
        {
            _cls = cls;
            _parentType = parentType;
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            // Read uses this model as the Parent of every permission, so it must be fetched before
            // any row is read.
            _database = Context.GetRootModel(_parentType);
        }

        public override string GetQuery(string prm)
        {
            // The #class_id#, #view_name# and #column_name# markers match the keys returned by
            // GetQueryParameters. The INNER JOIN to the target view drops permissions that have no
            // matching row in that view, and major_id > 0 drops rows with no target id.
            return FY(@"SELECT
  p.state,
  p.permission_name,
  t.name as target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WITH (NOLOCK) WHERE class = #class_id#) AS p
INNER JOIN sys.database_principals sp WITH (NOLOCK) ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.#view_name# t WITH (NOLOCK) ON t.#column_name# = p.major_id
LEFT JOIN sys.database_principals ssp WITH (NOLOCK) ON ssp.principal_id = p.grantor_principal_id
WHERE p.major_id > 0
ORDER BY sp.name", GetQueryParameters());
        }

        public override void Read(IDataReader rdr)
        {
            var permission = new SqlPermissionModel(new ObjectModelName(Context.NameConverter,null), V9());
            
            // Owners and grantees share one type mask. Under a server parent it is Login or
            // ServerRole; otherwise it is User, ApplicationRole or DatabaseRole.
            DbObjectType owner = _parentType == DbObjectType.Server ? DbObjectType.Login | DbObjectType.ServerRole : DbObjectType.User | DbObjectType.ApplicationRole | DbObjectType.DatabaseRole;
            permission.Permission = rdr.GetString(rdr.GetOrdinal("permission_name"));
            permission.State = ParseState(rdr.GetString(rdr.GetOrdinal("state")));
            permission.Owner = Dj(rdr.GetString(rdr.GetOrdinal("owner_name")), owner, "ObjectOwner");
            permission.Grantee = Dj(rdr.GetString(rdr.GetOrdinal("grantee")), owner, "Grantee");
            permission.Parent = new DbObjectReference(){Name = _database.Name, Type = _database.Type, Object = _database};

            // Target is filled last, through the virtual hook, so that subclasses can adjust it
            // after the base value is set.
            AddDescribeField(rdr, permission);
            bb(permission);
        }

        virtual protected void AddDescribeField(IDataReader rdr, SqlPermissionModel permission)
        {
            var targetName = string.Empty;

            // When Ww() holds and the securable is the database itself, the target name comes from
            // the context's default database rather than from the row.
            if (Ww() && _cls == DbObjectType.Database)
            {
                targetName = Context.DefaultDatabase;
            }
            else
            {
                // A NULL target_name becomes an empty string, which DatabasePermissionsDescribe
                // later replaces with the root database's name.
                targetName = rdr.IsDBNull(rdr.GetOrdinal("target_name")) ? string.Empty : rdr.GetString(rdr.GetOrdinal("target_name"));
            }

            permission.Target = Dj(targetName, _cls);
        }

        /// <summary>
        /// Maps _cls to a class code, a sys view and that view's id column. For example, Schema
        /// gives "3", "schemas" and "schema_id", so the target join reads sys.schemas on schema_id.
        /// The tests use ==, so any type not listed, including a combined flag value, falls back to
        /// "1", "objects" and "object_id".
        /// </summary>
        KeyValuePair<string, object>[] GetQueryParameters()
        {
            string classID, viewName, columnName;

            if (_cls == DbObjectType.Database)
            {
                classID = "0";
                viewName = "databases";
                columnName = "database_id";
            }
            else if (_cls == DbObjectType.Schema)
            {
                classID = "3";
                viewName = "schemas";
                columnName = "schema_id";
            }
            else if (_cls == DbObjectType.DatabasePrincipals)
            {
                classID = "4";
                viewName = "database_principals";
                columnName = "principal_id";
            }
            else if (_cls == DbObjectType.Assembly)
            {
                classID = "5";
                viewName = "assemblies";
                columnName = "assembly_id";
            }
            else if (_cls == DbObjectType.AllDataTypes)
            {
                classID = "6";
                viewName = "types";
                columnName = "user_type_id";
            }
            else if (_cls == DbObjectType.XmlSchemaCollection)
            {
                classID = "10";
                viewName = "xml_schema_collections";
                columnName = "xml_collection_id";
            }
            else if (_cls == DbObjectType.MessageType)
            {
                classID = "15"; 
                viewName = "service_message_types"; 
                columnName = "message_type_id";
            }
            else if (_cls == DbObjectType.Contract)
            {
                classID = "16"; 
                viewName = "service_contracts"; 
                columnName = "service_contract_id";
            }
            else if (_cls == DbObjectType.Service)
            {
                classID = "17"; 
                viewName = "services"; 
                columnName = "service_id";
            }
            else if (_cls == DbObjectType.RemoteServiceBinding)
            {
                classID = "18"; 
                viewName = "remote_service_bindings"; 
                columnName = "remote_service_binding_id";
            }
            else if (_cls == DbObjectType.Route)
            {
                classID = "19"; 
                viewName = "routes"; 
                columnName = "route_id";
            }
            else if (_cls == DbObjectType.FulltextCatalog)
            {
                classID = "23"; 
                viewName = "fulltext_catalogs"; 
                columnName = "fulltext_catalog_id";
            }
            else if (_cls == DbObjectType.SymmetricKey)
            {
                classID = "24"; 
                viewName = "symmetric_keys"; 
                columnName = "symmetric_key_id";
            }
            else if (_cls == DbObjectType.Certificate)
            {
                classID = "25"; 
                viewName = "certificates"; 
                columnName = "certificate_id";
            }
            else if (_cls == DbObjectType.AsymmetricKey)
            {
                classID = "26"; 
                viewName = "asymmetric_keys"; 
                columnName = "asymmetric_key_id";
            }
            else if (_cls == DbObjectType.Server)
            {
                classID = "100";
                viewName = "schemas"; 
                columnName = "schema_id";
            }
            else if (_cls == DbObjectType.ServerPrincipals)
            {
                classID = "101";
                viewName = "servers"; 
                columnName = "server_id";
            }
            else if (_cls == DbObjectType.Endpoint)
            {
                classID = "105";
                viewName = "endpoints"; 
                columnName = "endpoint_id";
            }
            else
            {
                classID = "1";
                viewName = "objects";
                columnName = "object_id";
            }

            return new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("class_id", classID),
                new KeyValuePair<string, object>("view_name", viewName),
                new KeyValuePair<string, object>("column_name", columnName)
            };
        }

        /// <summary>
        /// Maps the one-letter state column: W gives WithGrant, D gives Deny and G gives Grant. Any
        /// other value, including null, reaches the default branch and gives Revoke.
        /// </summary>
        protected static PermissionState ParseState(string state)
        {
            switch (state)
            {
                case "W": return PermissionState.WithGrant;
                case "D": return PermissionState.Deny;
                case "G": return PermissionState.Grant;
                default: return PermissionState.Revoke;
            }
        }
    }

    /// <summary>
    /// Server-level permissions: the securable type is Unknown and the parent is Server, so owners
    /// and grantees resolve as logins or server roles. The fixed query does not use
    /// GetQueryParameters.
    /// </summary>
    internal class ServerPermissionsDescribe : PermissionsDescribe
    {
        public ServerPermissionsDescribe()
            : base("ServerPermissions", DbObjectType.Unknown, DbObjectType.Server)
        {
        }

        public override string GetQuery(string prm)
        {
            return @"SELECT
  p.state,
  p.permission_name,
  sp.name AS target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM sys.server_permissions p WITH (NOLOCK)
INNER JOIN sys.server_principals sp WITH (NOLOCK) ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.server_principals ssp WITH (NOLOCK) ON ssp.principal_id = p.grantor_principal_id
ORDER BY sp.name";
        }
    }

    /// <summary>
    /// Database-level permissions, read with a fixed query on class 0 rows. Its LEFT JOIN to
    /// sys.databases keeps rows whose major_id matches no database, and those rows have a NULL
    /// target_name.
    /// </summary>
    internal class DatabasePermissionsDescribe : PermissionsDescribe
    {
        public DatabasePermissionsDescribe()
            : base("DatabasePermissions", DbObjectType.Database, DbObjectType.Database)
        {
        }

        public override string GetQuery(string prm)
        {
            return @"SELECT
  p.state,
  p.permission_name,
  t.name as target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WITH (NOLOCK) WHERE class = 0) AS p
INNER JOIN sys.database_principals sp WITH (NOLOCK) ON sp.principal_id = p.grantee_principal_id
LEFT JOIN sys.databases t WITH (NOLOCK) ON t.database_id = p.major_id
LEFT JOIN sys.database_principals ssp WITH (NOLOCK) ON ssp.principal_id = p.grantor_principal_id
ORDER BY sp.name";
        }

        protected override void AddDescribeField(IDataReader rdr, SqlPermissionModel permission)
        {
            base.AddDescribeField(rdr, permission);
            // An empty target name, which comes from a NULL target_name, is replaced by the root
            // database's name; a null Target is left unchanged.
            if (permission.Target != null && string.IsNullOrEmpty(permission.Target.Name))
            {
                permission.Target.Name = _database.Name;
            }
        }
    }
}
