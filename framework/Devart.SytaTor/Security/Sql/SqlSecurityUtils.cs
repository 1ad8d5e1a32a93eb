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
	}
}
