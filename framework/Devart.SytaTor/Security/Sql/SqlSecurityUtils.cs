using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DbObjects.SqlServer;

namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// Role membership looked up by member name.
	/// </summary>
	public static class SqlSecurityUtils
	{
		/// <summary>
		/// The database roles the user (or role) of this name is a member of.
		/// </summary>
		public static IList<string> GetRolesByUser(SqlDatabaseSecurity databaseSecurity, string userName)
		{
			return databaseSecurity.Roles
				.Where(r => r.RoleMembers.Any(m => string.Equals(m.Name, userName, StringComparison.OrdinalIgnoreCase)))
				.Select(r => r.Name)
				.ToList();
		}

		/// <summary>
		/// The server roles the login of this name is a member of.
		/// </summary>
		public static IList<string> GetServerRolesByLogin(SqlServerSecurity serverSecurity, string loginName)
		{
			return serverSecurity.ServerRoles
				.Where(r => r.RoleMembers.Any(m => string.Equals(m.Name, loginName, StringComparison.OrdinalIgnoreCase)))
				.Select(r => r.Name)
				.ToList();
		}
	

		/// <summary>
		/// Adds a privilege per permission model (state G, W, D or R of the catalogue; the target
		/// named with its schema, with its column for a column's permission).
		/// </summary>
		public static void FillPrivilegesByModel(PrivilegeCollection privileges, IEnumerable<DbObjectModels.SqlServer.SqlPermissionModel> permissions)
		{
			FillPrivilegesByModel(privileges, permissions, null, null);
		}

		/// <summary>
		/// Adds a privilege per permission on an object of the schema in the database (null: any
		/// schema, any database).
		/// </summary>
		public static void FillPrivilegesByModel(PrivilegeCollection privileges, IEnumerable<DbObjectModels.SqlServer.SqlPermissionModel> permissions, string database, string schema)
		{
			foreach (DbObjectModels.SqlServer.SqlPermissionModel permission in permissions)
			{
				if (!IsIn(permission.Target, database, schema))
				{
					continue;
				}
				IDbObjectReference target = permission.Target;
				string objectName = target != null ? target.Name : null;
				string objectOwner = target != null && target.Parent != null && target.Parent.ObjectType == DbObjectType.Schema ? target.Parent.Name : null;
				privileges.Add(new SqlPrivilege(permission.Permission, objectName, objectOwner, SqlCatalogReader.GetPrivilegeState(permission.State)) { Column = permission.ColumnName, ObjectType = target != null && target.ObjectType == DbObjectType.Schema ? "Schema" : null });
			}
		}

		private static bool IsIn(IDbObjectReference target, string database, string schema)
		{
			for (IDbObjectReference owner = target != null ? target.Parent : null; owner != null; owner = owner.Parent)
			{
				if (schema != null && owner.ObjectType == DbObjectType.Schema && !string.Equals(owner.Name, schema, StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
				if (database != null && owner.ObjectType == DbObjectType.Database && !string.Equals(owner.Name, database, StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}
			return true;
		}
	}
}
