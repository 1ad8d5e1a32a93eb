using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// The security of a SQL Server connection: the server level (ServerSecurity) and one
	/// SqlDatabaseSecurity per database the server lists, each read when first used.
	/// </summary>
	public class SqlSecurity
	{
		public const string DatabasesQuery = "SELECT d.name FROM sys.databases d WHERE d.state = 0 AND HAS_DBACCESS(d.name) = 1 ORDER BY d.name";

		private readonly SqlServerSecurity serverSecurity;
		private List<SqlDatabaseSecurity> databaseSecurity;
		private Dictionary<string, IDbPrincipal> fastAccessPrincipals;

		public SqlSecurity(IIocContainer container, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
		{
			Container = container;
			ConnectionSupport = connectionSupport;
			ServerInformation = serverInformation ?? connectionSupport.ServerInformation;
			serverSecurity = new SqlServerSecurity(this);
		}

		public IIocContainer Container { get; private set; }

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		public IServerInformation ServerInformation { get; private set; }

		public SqlServerSecurity ServerSecurity => serverSecurity;

		/// <summary>
		/// One entry per database of the server (on Azure SQL Database only the connection's).
		/// </summary>
		public IList<SqlDatabaseSecurity> DatabaseSecurity
		{
			get
			{
				if (databaseSecurity == null)
				{
					List<SqlDatabaseSecurity> list = new List<SqlDatabaseSecurity>();
					if (ServerInformation.GetProperty<bool>("IsSqlAzure"))
					{
						list.Add(new SqlDatabaseSecurity(this, ConnectionSupport.Database));
					}
					else
					{
						QueryHelper.ExecuteReader(ConnectionSupport, DatabasesQuery, null, delegate(IDataReader reader)
						{
							while (reader.Read())
							{
								list.Add(new SqlDatabaseSecurity(this, SqlCatalogReader.GetString(reader, "name")));
							}
						}, null);
					}
					databaseSecurity = list;
				}
				return databaseSecurity;
			}
		}

		/// <summary>
		/// The security of the named database (the connection's when the name is empty), or null
		/// when the server lists no such database.
		/// </summary>
		public SqlDatabaseSecurity GetDbSecurity(string database)
		{
			if (string.IsNullOrEmpty(database))
			{
				database = ConnectionSupport.Database;
			}
			return DatabaseSecurity.FirstOrDefault(d => string.Equals(d.Name, database, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// A new object of the kind ("Login", "User", "DatabaseRole", "ApplicationRole", "Schema")
		/// for the database, named after its kind with the first free number.
		/// </summary>
		public DbObject CreateDbObject(string objectType, string database)
		{
			DbObject dbObject;
			switch (objectType)
			{
				case "Login":
					dbObject = new SqlLogin(Container, GetFreeName("Login", ServerSecurity.LoginNames), ConnectionSupport, ServerInformation);
					break;
				case "User":
					dbObject = new SqlUser(Container, GetFreeName("User", GetDbSecurity(database).Users.Select(u => u.Name)), database, ConnectionSupport, ServerInformation);
					break;
				case "DatabaseRole":
					dbObject = new SqlRole(Container, GetFreeName("Role", GetDbSecurity(database).Roles.Select(r => r.Name)), database, false, ConnectionSupport, ServerInformation);
					break;
				case "ApplicationRole":
					dbObject = new SqlRole(Container, GetFreeName("ApplicationRole", GetDbSecurity(database).ApplicationRoles.Select(r => r.Name)), database, true, ConnectionSupport, ServerInformation);
					break;
				case "Schema":
					dbObject = new SqlSchema(Container, GetFreeName("Schema", GetDbSecurity(database).SchemaNames), database, "dbo", ConnectionSupport, ServerInformation);
					break;
				default:
					throw new NotSupportedException(objectType);
			}
			dbObject.IsNotCreated = true;
			return dbObject;
		}

		/// <summary>
		/// Forgets everything read; the next use reads the catalog again.
		/// </summary>
		public void Reset()
		{
			serverSecurity.ResetProperties();
			databaseSecurity = null;
			fastAccessPrincipals = null;
		}

		/// <summary>
		/// Indexes the principals by name for GetPrincipal.
		/// </summary>
		public virtual void EnableFastObjectPrivilegesAccess()
		{
			fastAccessPrincipals = new Dictionary<string, IDbPrincipal>(StringComparer.OrdinalIgnoreCase);
			foreach (IDbPrincipal principal in filledPrincipals)
			{
				if (principal.Name != null && !fastAccessPrincipals.ContainsKey(principal.Name))
				{
					fastAccessPrincipals.Add(principal.Name, principal);
				}
			}
		}

		private readonly List<IDbPrincipal> filledPrincipals = new List<IDbPrincipal>();

		private SqlPrincipalCollection<SqlUser> users;
		private SqlPrincipalCollection<SqlRole> roles;

		/// <summary>
		/// The users of the database whose objects are scripted (kept among the principals).
		/// </summary>
		public SqlPrincipalCollection<SqlUser> Users => users ?? (users = new SqlPrincipalCollection<SqlUser>(filledPrincipals));

		/// <summary>
		/// The database and application roles of the database whose objects are scripted (kept
		/// among the principals).
		/// </summary>
		public SqlPrincipalCollection<SqlRole> Roles => roles ?? (roles = new SqlPrincipalCollection<SqlRole>(filledPrincipals));

		/// <summary>
		/// The users and roles given with Fill.
		/// </summary>
		public IList<IDbPrincipal> Principals => filledPrincipals;

		/// <summary>
		/// Takes the users and roles of objects grouped by kind (User, DatabaseRole,
		/// ApplicationRole), e.g. the objects of a database read for source control.
		/// </summary>
		public void Fill(IDictionary<string, IList<IDbObject>> objectsByType)
		{
			foreach (string type in new[] { "User", "DatabaseRole", "ApplicationRole" })
			{
				IList<IDbObject> objects;
				if (objectsByType.TryGetValue(type, out objects))
				{
					filledPrincipals.AddRange(objects.OfType<IDbPrincipal>());
				}
			}
		}

		protected void FillFastAccessCollection(IEnumerable<IDbPrincipal> principals)
		{
			if (fastAccessPrincipals == null)
			{
				EnableFastObjectPrivilegesAccess();
			}
			foreach (IDbPrincipal principal in principals)
			{
				if (principal != null && principal.Name != null && !fastAccessPrincipals.ContainsKey(principal.Name))
				{
					fastAccessPrincipals.Add(principal.Name, principal);
				}
			}
		}

		/// <summary>
		/// A principal indexed by EnableFastObjectPrivilegesAccess, or null.
		/// </summary>
		public IDbPrincipal GetPrincipal(string name)
		{
			IDbPrincipal principal = null;
			if (fastAccessPrincipals != null && name != null)
			{
				fastAccessPrincipals.TryGetValue(name, out principal);
			}
			return principal;
		}

		private static string GetFreeName(string prefix, IEnumerable<string> names)
		{
			HashSet<string> taken = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
			int number = 1;
			while (taken.Contains(prefix + number))
			{
				number++;
			}
			return prefix + number;
		}
	}
}
