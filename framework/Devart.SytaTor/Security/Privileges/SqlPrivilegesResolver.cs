/*
 * Initialize runs Query and groups the permission names it returns by securable class. Resolve
 * turns the object's ObjectType string into one of the three classes and returns a copy of that
 * class's names. Resolve therefore returns nothing useful until Initialize has read a connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Security.Privileges
{
	/// <summary>
	/// The permissions that can be granted on an object, by the class of the securable
	/// (sys.fn_builtin_permissions: DATABASE, SCHEMA, OBJECT), read once per connection.
	/// </summary>
	public class SqlPrivilegesResolver
	{
		public const string Query = "SELECT class_desc, permission_name FROM sys.fn_builtin_permissions(DEFAULT) WHERE class_desc IN ('DATABASE', 'SCHEMA', 'OBJECT') ORDER BY class_desc, permission_name";

		/// <summary>
		/// The keys are class descriptions, compared without case.
		/// </summary>
		private readonly Dictionary<string, List<string>> permissions = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		private IDataConnectionSupport connectionSupport;

		public void Initialize(IDataConnectionSupport connectionSupport)
		{
			// The query runs again only when the connection changes or the last read produced no
			// rows.
			if (this.connectionSupport == connectionSupport && permissions.Count > 0)
			{
				return;
			}
			this.connectionSupport = connectionSupport;
			// Clearing first keeps names from an earlier connection from mixing with the new ones.
			permissions.Clear();
			QueryHelper.ExecuteReader(connectionSupport, Query, null, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					string classDesc = SqlCatalogReader.GetString(reader, "class_desc");
					List<string> names;
					if (!permissions.TryGetValue(classDesc, out names))
					{
						names = new List<string>();
						permissions.Add(classDesc, names);
					}
					names.Add(SqlCatalogReader.GetString(reader, "permission_name"));
				}
			}, null);
		}

		/// <summary>
		/// The permissions of the object's securable class; grantee is not used.
		/// </summary>
		public ICollection<string> Resolve(IDbObject dbObject, string grantee)
		{
			string classDesc;
			// A null object, or any type not listed, such as a table or a view, falls under
			// OBJECT.
			switch (dbObject == null ? null : dbObject.ObjectType)
			{
				case "Database":
				case "SqlDatabaseSecurity":
					classDesc = "DATABASE";
					break;
				case "Schema":
					classDesc = "SCHEMA";
					break;
				default:
					classDesc = "OBJECT";
					break;
			}
			List<string> names;
			// A copy is returned so callers can change it without touching the cache. The list is
			// empty when the class was not read.
			return permissions.TryGetValue(classDesc, out names) ? names.ToList() : new List<string>();
		}
	}
}
