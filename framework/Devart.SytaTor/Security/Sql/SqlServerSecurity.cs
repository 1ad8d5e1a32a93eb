/*
 * Reads server-level security data from SQL Server catalog views through the owning SqlSecurity's
 * connection, and keeps it until ResetProperties. Logins and server roles are filled together by
 * DescribeLogins, which both properties call first. The first access to either runs four queries,
 * or three when ServerVersionNumber is below 9000000. Later accesses return the cached lists.
 * Languages and permission names are cached on their own first read. Credential, certificate and
 * asymmetric-key names are queried again on every access, and are empty below 9000000.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// The server level of SqlSecurity: logins, server roles with their members, server
	/// permissions and languages, read from the catalog views on first use (ResetProperties reads
	/// them again).
	/// </summary>
	public class SqlServerSecurity
	{
		/// <summary>
		/// Server principals of the listed types, except names starting with ##. The LEFT JOINs
		/// keep logins that have no sql_logins, credential, certificate or key row, leaving those
		/// columns null. Certificates and asymmetric keys are matched by sid in master.
		/// </summary>
		public const string LoginsQuery = "SELECT p.principal_id, p.name, p.type, p.is_disabled, p.default_database_name, p.default_language_name, p.create_date, p.sid,\r\n  l.is_policy_checked, l.is_expiration_checked, CAST(LOGINPROPERTY(p.name, 'IsMustChange') AS int) AS is_must_change,\r\n  c.name AS credential_name, cer.name AS certificate_name, ak.name AS asymmetric_key_name\r\nFROM sys.server_principals p\r\n  LEFT JOIN sys.sql_logins l ON l.principal_id = p.principal_id\r\n  LEFT JOIN sys.credentials c ON c.credential_id = p.credential_id\r\n  LEFT JOIN master.sys.certificates cer ON cer.sid = p.sid\r\n  LEFT JOIN master.sys.asymmetric_keys ak ON ak.sid = p.sid\r\nWHERE p.type IN ('S', 'U', 'G', 'C', 'K', 'E', 'X') AND p.name NOT LIKE '##%'\r\nORDER BY p.name";

		public const string ServerRolesQuery = "SELECT r.principal_id, r.name, r.is_fixed_role\r\nFROM sys.server_principals r\r\nWHERE r.type = 'R'\r\nORDER BY r.name";

		/// <summary>
		/// Each row joins a role and one member by principal id to both names. The rows come sorted
		/// by role name, then member name.
		/// </summary>
		public const string ServerRoleMembersQuery = "SELECT r.name AS role_name, m.principal_id AS member_id, m.name AS member_name\r\nFROM sys.server_role_members rm\r\n  JOIN sys.server_principals r ON r.principal_id = rm.role_principal_id\r\n  JOIN sys.server_principals m ON m.principal_id = rm.member_principal_id\r\nORDER BY r.name, m.name";

		/// <summary>
		/// Only class 100 rows are read, which are permissions on the server itself. The state code
		/// is turned into a privilege state by SqlCatalogReader.GetPrivilegeState.
		/// </summary>
		public const string ServerPermissionsQuery = "SELECT g.name AS grantee, pe.permission_name, pe.state\r\nFROM sys.server_permissions pe\r\n  JOIN sys.server_principals g ON g.principal_id = pe.grantee_principal_id\r\nWHERE pe.class = 100\r\nORDER BY g.name, pe.permission_name";

		public const string LanguagesQuery = "SELECT l.alias, l.name FROM sys.syslanguages l ORDER BY l.alias";

		public const string CredentialsQuery = "SELECT c.name FROM sys.credentials c ORDER BY c.name";

		public const string CertificatesQuery = "SELECT cer.name FROM master.sys.certificates cer ORDER BY cer.name";

		public const string AsymmetricKeysQuery = "SELECT ak.name FROM master.sys.asymmetric_keys ak ORDER BY ak.name";

		/// <summary>
		/// DISTINCT keeps each permission name once.
		/// </summary>
		public const string PermissionNamesQuery = "SELECT DISTINCT permission_name FROM sys.fn_builtin_permissions('SERVER') ORDER BY permission_name";

		/// <summary>
		/// The server permissions of servers older than SQL Server 2005, which have no
		/// sys.fn_builtin_permissions.
		/// </summary>
		private static readonly string[] LegacyPermissionNames = { "ALTER DATABASE", "CREATE DATABASE", "BULK INSERT", "DBCC", "DENY", "GRANT", "KILL", "RECONFIGURE", "RESTORE", "REVOKE", "SHUTDOWN" };

		private readonly SqlSecurity security;
		/// <summary>
		/// Null until DescribeLogins completes. It doubles as the flag that logins and server roles
		/// have been read.
		/// </summary>
		private DbObjectCollection<SqlLogin> logins;
		private List<SqlServerRole> serverRoles;
		private List<KeyValuePair<string, string>> languages;
		/// <summary>
		/// Each of these caches stays null until its property first reads it. ResetProperties sets
		/// them back to null.
		/// </summary>
		private List<string> permissionNames;

		public SqlServerSecurity(SqlSecurity security)
		{
			this.security = security;
		}

		public DbObjectCollection<SqlLogin> Logins
		{
			get
			{
				DescribeLogins();
				return logins;
			}
		}

		public IList<SqlServerRole> ServerRoles
		{
			get
			{
				DescribeLogins();
				return serverRoles;
			}
		}

		public IEnumerable<string> LoginNames => Logins.Select(l => l.Name);

		public IEnumerable<string> ServerRoleNames => ServerRoles.Select(r => r.Name);

		/// <summary>
		/// The server roles (lower case) whose membership of a login cannot change: public, which
		/// every login is a member of.
		/// </summary>
		public IList<string> NoChangableServerRoles => new List<string> { "public" };

		/// <summary>
		/// Name (the value logins and users hold) to alias (the text shown) of each language
		/// (sys.syslanguages).
		/// </summary>
		public ICollection<KeyValuePair<string, string>> Languages
		{
			// Key is the language name and Value its alias. An empty result is still cached as an
			// empty list, so the query is not run again until ResetProperties.
			get
			{
				if (languages == null)
				{
					List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
					QueryHelper.ExecuteReader(security.ConnectionSupport, LanguagesQuery, null, delegate(IDataReader reader)
					{
						while (reader.Read())
						{
							list.Add(new KeyValuePair<string, string>(SqlCatalogReader.GetString(reader, "name"), SqlCatalogReader.GetString(reader, "alias")));
						}
					}, null);
					languages = list;
				}
				return languages;
			}
		}

		/// <summary>
		/// The names of the server permissions the server knows.
		/// </summary>
		public IList<string> PermissionNames
		{
			get
			{
				if (permissionNames == null)
				{
					List<string> names = new List<string>();
					// Below this version number no query runs, and the fixed LegacyPermissionNames
					// list is cached instead.
					if (security.ServerInformation.ServerVersionNumber < 9000000)
					{
						names.AddRange(LegacyPermissionNames);
					}
					else
					{
						QueryHelper.ExecuteReader(security.ConnectionSupport, PermissionNamesQuery, null, delegate(IDataReader reader)
						{
							while (reader.Read())
							{
								names.Add(SqlCatalogReader.GetString(reader, "permission_name"));
							}
						}, null);
					}
					permissionNames = names;
				}
				return permissionNames;
			}
		}

		/// <summary>
		/// The credentials of the server, for logins.
		/// </summary>
		public IList<string> CredentialNames => ReadNames(CredentialsQuery);

		/// <summary>
		/// The certificates of master, which logins can be mapped from.
		/// </summary>
		public IList<string> CerificateNames => ReadNames(CertificatesQuery);

		/// <summary>
		/// The asymmetric keys of master, which logins can be mapped from.
		/// </summary>
		public IList<string> AsmKeyNames => ReadNames(AsymmetricKeysQuery);

		/// <summary>
		/// Nothing is cached here, so each call runs the query again. Every query passed in must
		/// return its names in a column called name; the three callers all do.
		/// </summary>
		private IList<string> ReadNames(string query)
		{
			List<string> names = new List<string>();
			if (security.ServerInformation.ServerVersionNumber < 9000000)
			{
				return names;
			}
			QueryHelper.ExecuteReader(security.ConnectionSupport, query, null, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					names.Add(SqlCatalogReader.GetString(reader, "name"));
				}
			}, null);
			return names;
		}

		public SqlLogin GetLogin(string name)
		{
			// Loads logins on first use. The match ignores case, the first match wins, and the
			// result is null when no login has that name.
			return Logins.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The user of the database that is mapped to the login, or null.
		/// </summary>
		public SqlUser GetUserMappedToLogin(IDbObject login, string database)
		{
			// The database lookup runs before the null check, so it happens even when login is
			// null. Users are matched by LoginName against the login's name, ignoring case.
			SqlDatabaseSecurity databaseSecurity = security.GetDbSecurity(database);
			if (databaseSecurity == null || login == null)
			{
				return null;
			}
			return databaseSecurity.Users.FirstOrDefault(u => string.Equals(u.LoginName, login.Name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The next access to any of these properties reads from the server again. The name lists
		/// from ReadNames are never cached, so there is nothing of theirs to clear.
		/// </summary>
		public void ResetProperties()
		{
			logins = null;
			serverRoles = null;
			languages = null;
			permissionNames = null;
		}

		/// <summary>
		/// Reads the logins, the server roles with their members and the server permissions.
		/// </summary>
		public void DescribeLogins()
		{
			// A failed query leaves logins null, because it is assigned last. The next call then
			// starts over rather than returning half-read data.
			if (logins != null)
			{
				return;
			}
			IDataConnectionSupport connectionSupport = security.ConnectionSupport;
			DbObjectCollection<SqlLogin> loginList = new DbObjectCollection<SqlLogin>("Login", null);
			QueryHelper.ExecuteReader(connectionSupport, LoginsQuery, null, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					loginList.Add(ReadLogin(reader));
				}
			}, null);
			List<SqlServerRole> roleList = new List<SqlServerRole>();
			QueryHelper.ExecuteReader(connectionSupport, ServerRolesQuery, null, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					SqlServerRole role = new SqlServerRole(security.Container, SqlCatalogReader.GetString(reader, "name"), connectionSupport, security.ServerInformation);
					role.ObjectId = SqlCatalogReader.GetInt32(reader, "principal_id", -1);
					// The name check marks public as system whatever its is_fixed_role value is.
					role.IsSystem = SqlCatalogReader.GetBoolean(reader, "is_fixed_role") || role.Name == "public";
					role.IsNotCreated = false;
					roleList.Add(role);
				}
			}, null);
			QueryHelper.ExecuteReader(connectionSupport, ServerRoleMembersQuery, null, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					string roleName = SqlCatalogReader.GetString(reader, "role_name");
					// Members are attached to roles by name, ignoring case. A row whose role is
					// not in roleList is dropped.
					SqlServerRole role = roleList.FirstOrDefault(r => string.Equals(r.Name, roleName, StringComparison.OrdinalIgnoreCase));
					if (role != null)
					{
						role.RoleMembers.Add(new RoleMember(SqlCatalogReader.GetInt32(reader, "member_id", -1), SqlCatalogReader.GetString(reader, "member_name")));
					}
				}
			}, null);
			if (security.ServerInformation.ServerVersionNumber >= 9000000)
			{
				QueryHelper.ExecuteReader(connectionSupport, ServerPermissionsQuery, null, delegate(IDataReader reader)
				{
					while (reader.Read())
					{
						string grantee = SqlCatalogReader.GetString(reader, "grantee");
						// A login wins over a role with the same name. Grantees that are neither,
						// such as ## logins excluded by LoginsQuery, lose their permission rows.
						DbPrincipal principal = (DbPrincipal)loginList.FirstOrDefault(l => string.Equals(l.Name, grantee, StringComparison.OrdinalIgnoreCase))
							?? roleList.FirstOrDefault(r => string.Equals(r.Name, grantee, StringComparison.OrdinalIgnoreCase));
						if (principal != null)
						{
							principal.SystemPrivileges.Add(new SqlPrivilege(SqlCatalogReader.GetString(reader, "permission_name"), null, null, SqlCatalogReader.GetPrivilegeState(SqlCatalogReader.GetString(reader, "state"))));
						}
					}
				}, null);
			}
			// Only login privileges are sorted; server role privileges stay in query order.
			foreach (SqlLogin login in loginList)
			{
				login.SystemPrivileges.Sort();
			}
			loginList.Filled = true;
			// The roles are assigned before logins. Once logins is non-null, both lists are ready.
			serverRoles = roleList;
			logins = loginList;
		}

		private SqlLogin ReadLogin(IDataRecord reader)
		{
			SqlLogin login = new SqlLogin(security.Container, SqlCatalogReader.GetString(reader, "name"), security.ConnectionSupport, security.ServerInformation);
			login.ObjectId = SqlCatalogReader.GetInt32(reader, "principal_id", -1);
			login.IsNotCreated = false;
			// Only the types kept by LoginsQuery reach this switch, so the default case is type S.
			switch (SqlCatalogReader.GetString(reader, "type"))
			{
				case "U":
				case "G":
					login.LoginType = SqlLoginType.Windows;
					break;
				case "C":
					login.LoginType = SqlLoginType.Certificate;
					// Comes from the certificate joined by sid. It is null when no certificate in
					// master matches.
					login.SourceName = SqlCatalogReader.GetString(reader, "certificate_name");
					break;
				case "K":
					login.LoginType = SqlLoginType.AsymmetricKey;
					login.SourceName = SqlCatalogReader.GetString(reader, "asymmetric_key_name");
					break;
				case "E":
				case "X":
					login.LoginType = SqlLoginType.External;
					break;
				default:
					login.LoginType = SqlLoginType.SqlServer;
					break;
			}
			login.IsEnabled = !SqlCatalogReader.GetBoolean(reader, "is_disabled");
			login.DefaultDatabase = SqlCatalogReader.GetString(reader, "default_database_name");
			login.DefaultLanguage = SqlCatalogReader.GetString(reader, "default_language_name");
			login.CreateDate = SqlCatalogReader.GetDateTime(reader, "create_date");
			login.SID = SqlCatalogReader.GetString(reader, "sid");
			login.NeedCheckPolicy = SqlCatalogReader.GetBoolean(reader, "is_policy_checked");
			login.NeedCheckExpiration = SqlCatalogReader.GetBoolean(reader, "is_expiration_checked");
			login.PasswordMustBeChanged = SqlCatalogReader.GetBoolean(reader, "is_must_change");
			login.CredentialName = SqlCatalogReader.GetString(reader, "credential_name");
			// sa is compared with ==, so case matters; the two NT prefixes ignore case. For
			// example, NT AUTHORITY\SYSTEM counts as system, while SA does not.
			login.IsSystem = login.Name == "sa" || login.Name.StartsWith("NT AUTHORITY\\", StringComparison.OrdinalIgnoreCase) || login.Name.StartsWith("NT SERVICE\\", StringComparison.OrdinalIgnoreCase);
			return login;
		}
	}
}
