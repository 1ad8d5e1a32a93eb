/*
 * Loads one database's security catalog on first use and caches it, so that editors can list its
 * principals and schemas and look them up by name. Every collection property calls Describe, which
 * runs the principal, role member, schema and permission queries and builds all the collections
 * together. The queries run either on a command the caller passes through CreateChildren or on a
 * connection of the object's own. A non-null users field marks the whole set as loaded.
 * Certificate and asymmetric key names are cached separately, each by its own query, and
 * ResetProperties clears both caches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Data;
using Devart.SytaTor.Utils;
using System.Threading;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// The security of one database (its Name): users, database roles with their members,
	/// application roles, schemas and owners, object and database permissions, certificates and
	/// asymmetric keys, read from the database's catalog views on first use (ResetProperties reads
	/// them again).
	/// </summary>
	public class SqlDatabaseSecurity : DbObject
	{
		/// <summary>
		/// Logins are matched by sid only for the principal types that can map to one. The
		/// certificate and key joins fill certificate_name and asymmetric_key_name for users of
		/// those kinds. Rows come back sorted by name, so the collections are filled in name order.
		/// </summary>
		public const string PrincipalsQuery = "SELECT p.principal_id, p.name, p.type, p.default_schema_name, p.is_fixed_role, p.owning_principal_id, o.name AS owner_name,\r\n  p.authentication_type, p.default_language_name, p.allow_encrypted_value_modifications,\r\n  l.name AS login_name, cer.name AS certificate_name, ak.name AS asymmetric_key_name\r\nFROM sys.database_principals p\r\n  LEFT JOIN sys.database_principals o ON o.principal_id = p.owning_principal_id\r\n  LEFT JOIN sys.server_principals l ON l.sid = p.sid AND p.type IN ('S', 'U', 'G', 'E', 'X')\r\n  LEFT JOIN sys.certificates cer ON cer.sid = p.sid\r\n  LEFT JOIN sys.asymmetric_keys ak ON ak.sid = p.sid\r\nWHERE p.type IN ('S', 'U', 'G', 'C', 'K', 'E', 'X', 'R', 'A')\r\nORDER BY p.name";

		public const string RoleMembersQuery = "SELECT r.name AS role_name, m.principal_id AS member_id, m.name AS member_name\r\nFROM sys.database_role_members rm\r\n  JOIN sys.database_principals r ON r.principal_id = rm.role_principal_id\r\n  JOIN sys.database_principals m ON m.principal_id = rm.member_principal_id\r\nORDER BY r.name, m.name";

		public const string SchemasQuery = "SELECT s.schema_id, s.name, s.principal_id, p.name AS owner_name\r\nFROM sys.schemas s\r\n  JOIN sys.database_principals p ON p.principal_id = s.principal_id\r\nORDER BY s.name";

		/// <summary>
		/// Keeps database (class 0), object or column (class 1) and schema (class 3) permissions,
		/// and leaves out the database CONNECT permission. For class 3 rows the object join finds
		/// nothing, so object_owner holds the schema's own name.
		/// </summary>
		public const string PermissionsQuery = "SELECT g.name AS grantee, pe.class, pe.permission_name, pe.state,\r\n  COALESCE(SCHEMA_NAME(o.schema_id), sc.name) AS object_owner, o.name AS object_name, o.type AS object_type, c.name AS column_name\r\nFROM sys.database_permissions pe\r\n  JOIN sys.database_principals g ON g.principal_id = pe.grantee_principal_id\r\n  LEFT JOIN sys.objects o ON pe.class = 1 AND o.object_id = pe.major_id\r\n  LEFT JOIN sys.columns c ON pe.class = 1 AND c.object_id = pe.major_id AND c.column_id = pe.minor_id\r\n  LEFT JOIN sys.schemas sc ON pe.class = 3 AND sc.schema_id = pe.major_id\r\nWHERE pe.class IN (0, 1, 3) AND NOT (pe.class = 0 AND pe.permission_name = 'CONNECT')\r\nORDER BY g.name, pe.permission_name";

		public const string CertificatesQuery = "SELECT cer.name FROM sys.certificates cer ORDER BY cer.name";

		public const string AsymmetricKeysQuery = "SELECT ak.name FROM sys.asymmetric_keys ak ORDER BY ak.name";

		/// <summary>
		/// Names, compared case-insensitively, that mark a user or a schema as system.
		/// </summary>
		private static readonly string[] SystemUsers = { "dbo", "guest", "INFORMATION_SCHEMA", "sys" };

		private readonly SqlSecurity security;
		private DbObjectCollection<SqlUser> users;
		private DbObjectCollection<SqlRole> roles;
		private DbObjectCollection<SqlRole> applicationRoles;
		private DbObjectCollection<SqlSchema> schemas;
		/// <summary>
		/// Keyed case-insensitively by schema name and filled together with schemas.
		/// </summary>
		private Dictionary<string, long> schemaOwnerMap;
		private List<string> certificateNames;
		private List<string> asymmetricKeyNames;

		/// <summary>
		/// The database name becomes this object's Name, which every query and child collection
		/// uses as their database. IsNotCreated is cleared because the database already exists.
		/// </summary>
		public SqlDatabaseSecurity(SqlSecurity security, string database)
			: base(security.Container, database, null, security.ConnectionSupport, security.ServerInformation)
		{
			this.security = security;
			IsNotCreated = false;
		}

		public override string ObjectType => "SqlDatabaseSecurity";

		public SqlSecurity Security => security;

		public DbObjectCollection<SqlUser> Users
		{
			get
			{
				// The first access reads the whole catalog; later accesses return the cached
				// collection until ResetProperties is called.
				DescribeUsers();
				return users;
			}
		}

		/// <summary>
		/// The database roles (application roles are in ApplicationRoles).
		/// </summary>
		public DbObjectCollection<SqlRole> Roles
		{
			get
			{
				DescribeRoles();
				return roles;
			}
		}

		public DbObjectCollection<SqlRole> ApplicationRoles
		{
			get
			{
				DescribeAppRoles();
				return applicationRoles;
			}
		}

		public DbObjectCollection<SqlSchema> Schemas
		{
			get
			{
				DescribeSchemas();
				return schemas;
			}
		}

		/// <summary>
		/// Lazy, so each enumeration goes through Schemas again and can trigger the first read.
		/// </summary>
		public IEnumerable<string> SchemaNames => Schemas.Select(s => s.Name);

		/// <summary>
		/// Schema name to the principal id of its owner.
		/// </summary>
		public IDictionary<string, long> SchemaOwnerMap
		{
			get
			{
				DescribeSchemas();
				return schemaOwnerMap;
			}
		}

		/// <summary>
		/// The schemas whose owner is fixed: the system schemas and those of the fixed roles.
		/// </summary>
		public IList<string> NoChangableSchemaNames => Schemas.Where(s => s.IsSystem).Select(s => s.Name).ToList();

		/// <summary>
		/// The principals (lower case) whose role memberships cannot change: dbo.
		/// </summary>
		public IList<string> NoChangableRoleMembers
		{
			get
			{
				// A new list on every call, so a caller's change to it has no effect here.
				return new List<string> { "dbo" };
			}
		}

		public IList<string> CerificateNames
		{
			get
			{
				// Cached apart from Describe and always read on a connection of this object's own.
				// On servers whose version number is below 9000000 the cached list stays empty.
				if (certificateNames == null)
				{
					certificateNames = ReadNames(CertificatesQuery);
				}
				return certificateNames;
			}
		}

		public IList<string> AsmKeyNames
		{
			get
			{
				if (asymmetricKeyNames == null)
				{
					asymmetricKeyNames = ReadNames(AsymmetricKeysQuery);
				}
				return asymmetricKeyNames;
			}
		}

		public void DescribeUsers()
		{
			// All four Describe methods load the same full set; which one is called makes no
			// difference.
			Describe(null);
		}

		public void DescribeRoles()
		{
			Describe(null);
		}

		public void DescribeAppRoles()
		{
			Describe(null);
		}

		public void DescribeSchemas()
		{
			Describe(null);
		}

		/// <summary>
		/// Reads the principals and schemas with the command (its connection locked by the caller
		/// in this database) and adds their collections to the list: users, roles, application
		/// roles and, from SQL Server 2005, schemas.
		/// </summary>
		public void CreateChildren(IList<DbObjectCollection> collections, IDbCommandExtension command, bool recursive, SchemaType schemaType, CancellationToken cancellationToken)
		{
			// Cancellation is checked only before the reads start, not while the queries run.
			cancellationToken.ThrowIfCancellationRequested();
			// If the catalog was already read, the command goes unused and the cached collections
			// are added.
			Describe(command);
			collections.Add(users);
			collections.Add(roles);
			collections.Add(applicationRoles);
			// The schema collection exists on older servers too, but there it is empty and is not
			// offered.
			if (ServerInformation.ServerVersionNumber >= 9000000)
			{
				collections.Add(schemas);
			}
		}

		/// <summary>
		/// The principal (user, role or application role) of this name, or null.
		/// </summary>
		public DbPrincipal GetPrincipal(string name)
		{
			// Searches users first, then database roles, then application roles; the first
			// case-insensitive match wins.
			return Users.Cast<DbPrincipal>().Concat(Roles).Concat(ApplicationRoles).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Forgets what was read; the next use reads the catalog again.
		/// </summary>
		public void ResetProperties()
		{
			users = null;
			roles = null;
			applicationRoles = null;
			schemas = null;
			schemaOwnerMap = null;
			certificateNames = null;
			asymmetricKeyNames = null;
		}

		private void Describe(IDbCommandExtension command)
		{
			// users is assigned last, so it stays null until every query has succeeded. A failed
			// read leaves all fields untouched, and the next access starts over.
			if (users != null)
			{
				return;
			}
			IDataConnectionSupport connectionSupport = security.ConnectionSupport;
			// Each collection is given Describe as its fill callback.
			Action<IDbCommandExtension> fill = Describe;
			DbObjectCollection<SqlUser> userList = new DbObjectCollection<SqlUser>("User", Name, fill);
			DbObjectCollection<SqlRole> roleList = new DbObjectCollection<SqlRole>("DatabaseRole", Name, fill);
			DbObjectCollection<SqlRole> appRoleList = new DbObjectCollection<SqlRole>("ApplicationRole", Name, fill);
			Dictionary<int, string> principalNames = new Dictionary<int, string>();
			Read(PrincipalsQuery, command, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					string type = SqlCatalogReader.GetString(reader, "type");
					int id = SqlCatalogReader.GetInt32(reader, "principal_id", -1);
					string name = SqlCatalogReader.GetString(reader, "name");
					principalNames[id] = name;
					// Types R and A are database and application roles; every other type the query
					// returns (S, U, G, C, K, E, X) becomes a user.
					if (type == "R" || type == "A")
					{
						SqlRole role = new SqlRole(security.Container, name, Name, type == "A", connectionSupport, ServerInformation);
						role.ObjectId = id;
						role.IsNotCreated = false;
						role.PrincipalName = SqlCatalogReader.GetString(reader, "owner_name");
						role.DefaultSchema = SqlCatalogReader.GetString(reader, "default_schema_name");
						// public counts as system as well as the fixed roles.
						role.IsSystem = SqlCatalogReader.GetBoolean(reader, "is_fixed_role") || name == "public";
						(role.IsApplicationRole ? appRoleList : roleList).Add(role);
					}
					else
					{
						userList.Add(ReadUser(reader, type, id, name));
					}
				}
			});
			Read(RoleMembersQuery, command, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					string roleName = SqlCatalogReader.GetString(reader, "role_name");
					// Members are attached only to database roles, and a row whose role is not
					// found there is skipped. The search is linear for each row.
					SqlRole role = roleList.FirstOrDefault(r => string.Equals(r.Name, roleName, StringComparison.OrdinalIgnoreCase));
					if (role != null)
					{
						role.RoleMembers.Add(new RoleMember(SqlCatalogReader.GetInt32(reader, "member_id", -1), SqlCatalogReader.GetString(reader, "member_name")));
					}
				}
			});
			DbObjectCollection<SqlSchema> schemaList = new DbObjectCollection<SqlSchema>("Schema", Name, fill);
			Dictionary<string, long> ownerMap = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
			// Schemas and permissions are read only when the server version number is at least
			// 9000000. Otherwise the schema list and owner map stay empty and no principal gets
			// privileges.
			if (ServerInformation.ServerVersionNumber >= 9000000)
			{
				Read(SchemasQuery, command, delegate(IDataReader reader)
				{
					while (reader.Read())
					{
						SqlSchema schema = new SqlSchema(security.Container, SqlCatalogReader.GetString(reader, "name"), Name, SqlCatalogReader.GetString(reader, "owner_name"), connectionSupport, ServerInformation);
						schema.ObjectId = SqlCatalogReader.GetInt32(reader, "schema_id", -1);
						schema.IsNotCreated = false;
						// A schema is system when its name is a system user or a fixed role. For
						// example, a schema named db_owner is system because the fixed role
						// db_owner exists.
						schema.IsSystem = SystemUsers.Contains(schema.Name, StringComparer.OrdinalIgnoreCase) || roleList.Any(r => r.IsSystem && string.Equals(r.Name, schema.Name, StringComparison.OrdinalIgnoreCase));
						schemaList.Add(schema);
						// -1 is passed as the fallback for a missing owner id.
						ownerMap[schema.Name] = SqlCatalogReader.GetInt32(reader, "principal_id", -1);
					}
				});
				// Users come first, then roles, then application roles, so a grantee name found in
				// two lists goes to the first.
				List<DbPrincipal> principals = userList.Cast<DbPrincipal>().Concat(roleList).Concat(appRoleList).ToList();
				Read(PermissionsQuery, command, delegate(IDataReader reader)
				{
					while (reader.Read())
					{
						string grantee = SqlCatalogReader.GetString(reader, "grantee");
						DbPrincipal principal = principals.FirstOrDefault(p => string.Equals(p.Name, grantee, StringComparison.OrdinalIgnoreCase));
						if (principal != null)
						{
							AddPermission(principal, reader);
						}
					}
				});
				foreach (DbPrincipal principal in principals)
				{
					// Sorted once, after all permission rows are added.
					principal.ObjectPrivileges.Sort();
					principal.SystemPrivileges.Sort();
				}
			}
			userList.Filled = roleList.Filled = appRoleList.Filled = schemaList.Filled = true;
			schemas = schemaList;
			schemaOwnerMap = ownerMap;
			roles = roleList;
			applicationRoles = appRoleList;
			users = userList;
		}

		private SqlUser ReadUser(IDataRecord reader, string type, int id, string name)
		{
			SqlUser user = new SqlUser(security.Container, name, Name, security.ConnectionSupport, ServerInformation);
			user.ObjectId = id;
			user.IsNotCreated = false;
			user.DefaultSchema = SqlCatalogReader.GetString(reader, "default_schema_name");
			user.DefaultLanguage = SqlCatalogReader.GetString(reader, "default_language_name");
			user.AllowEncryptedValueModifications = SqlCatalogReader.GetBoolean(reader, "allow_encrypted_value_modifications");
			// U and G are Windows users and Windows groups.
			user.IsWindowsUser = type == "U" || type == "G";
			user.IsSystem = SystemUsers.Contains(name, StringComparer.OrdinalIgnoreCase);
			// Only one source name is set. Certificate (C) and key (K) users take theirs from the
			// certificate or key join; every other type takes the login matched by sid.
			switch (type)
			{
				case "C":
					user.CertificateName = SqlCatalogReader.GetString(reader, "certificate_name");
					break;
				case "K":
					user.AsymmetricKey = SqlCatalogReader.GetString(reader, "asymmetric_key_name");
					break;
				default:
					user.LoginName = SqlCatalogReader.GetString(reader, "login_name");
					break;
			}
			// authentication_type: 0 none, 1 instance, 2 database, 3 Windows, 4 external.
			switch (SqlCatalogReader.GetInt32(reader, "authentication_type", string.IsNullOrEmpty(user.LoginName) ? 0 : 1))
			{
				// The fallback given to GetInt32 is 1 when a login name was read and 0 otherwise,
				// and it maps as the codes above do.
				case 1:
					user.AutentificationType = AutentificationType.Instance;
					break;
				case 2:
					user.AutentificationType = AutentificationType.WithPassword;
					break;
				case 3:
					user.AutentificationType = AutentificationType.WindowsUser;
					break;
				case 4:
					user.AutentificationType = AutentificationType.AzureActiveDirectoryUser;
					break;
				default:
					// Code 0 and unknown codes land here: system users such as guest become
					// SchemaOnly, and other users become None.
					user.AutentificationType = user.IsSystem ? AutentificationType.SchemaOnly : AutentificationType.None;
					break;
			}
			return user;
		}

		private static void AddPermission(DbPrincipal principal, IDataRecord reader)
		{
			// A row without a class falls back to 0 and is treated as a database permission.
			int permissionClass = SqlCatalogReader.GetInt32(reader, "class", 0);
			SqlPrivilegeState state = SqlCatalogReader.GetPrivilegeState(SqlCatalogReader.GetString(reader, "state"));
			string permissionName = SqlCatalogReader.GetString(reader, "permission_name");
			if (permissionClass == 0)
			{
				// A database-level permission has no object, so it goes into SystemPrivileges.
				principal.SystemPrivileges.Add(new SqlPrivilege(permissionName, null, null, state));
				return;
			}
			SqlPrivilege privilege;
			if (permissionClass == 3)
			{
				// The schema name from object_owner is the object name, and the owner is null. The
				// script builder looks for ObjectType "Schema" to write ON SCHEMA::.
				privilege = new SqlPrivilege(permissionName, SqlCatalogReader.GetString(reader, "object_owner"), null, state);
				privilege.ObjectType = "Schema";
			}
			else
			{
				// An object permission owned by its schema; column_name is null when the
				// permission covers the whole object.
				privilege = new SqlPrivilege(permissionName, SqlCatalogReader.GetString(reader, "object_name"), SqlCatalogReader.GetString(reader, "object_owner"), state);
				privilege.ObjectType = SqlCatalogReader.GetString(reader, "object_type");
				privilege.Column = SqlCatalogReader.GetString(reader, "column_name");
			}
			principal.ObjectPrivileges.Add(privilege);
		}

		/// <summary>
		/// Runs the query with the command when one is given, else on a connection locked in this
		/// database.
		/// </summary>
		private void Read(string query, IDbCommandExtension command, ReaderReadDelegate action)
		{
			if (command == null)
			{
				QueryHelper.ExecuteReader(security.ConnectionSupport, query, null, action, Name);
				return;
			}
			// The caller's command is reused. Its text is overwritten and each reader is disposed
			// before the next query, so the queries run one after another on its connection.
			command.CommandText = query;
			using (IDataReader reader = command.ExecuteReader())
			{
				action(reader);
			}
		}

		private List<string> ReadNames(string query)
		{
			List<string> names = new List<string>();
			// Servers below version number 9000000 get an empty list without a query.
			if (ServerInformation.ServerVersionNumber < 9000000)
			{
				return names;
			}
			Read(query, null, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					names.Add(SqlCatalogReader.GetString(reader, "name"));
				}
			});
			return names;
		}
	}
}
