/*
 * Extends SqlSecurity with extra principals built from loose permission models, grouped by grantee
 * name. These principals are included when the fast object-privilege lookup is built.
 */
using System.Collections.Generic;
using System.Linq;

using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.Shell;

namespace SqlServerSourceControl
{
	internal class SqlPrincipalSecurity : SqlSecurity
	{
		public SqlPrincipalSecurity(IIocContainer container, IDataConnectionSupport connectionSupport, IServerInformation serverInformation) : base(container, connectionSupport, serverInformation)
		{
		}

		public List<IDbPrincipal> PermissionPrincipals
		{
			get
			{
				return permissionPrincipals;
			}
		}

		public override void EnableFastObjectPrivilegesAccess()
		{
			base.EnableFastObjectPrivilegesAccess();
			// Only principals already in the list at this moment are indexed, so AddPermissions
			// must run first.
			FillFastAccessCollection(PermissionPrincipals);
		}

		internal void AddPermissions(IEnumerable<SqlPermissionModel> permissions)
		{
			// Permissions for grantees "u1", "u1" and "u2" give two principals. A later call that
			// includes "u1" adds another "u1" entry rather than merging with the first.
			PermissionPrincipals.AddRange(from p in permissions
			group p by p.Grantee.Name into g
			select new SqlPermissionPrincipal(g.Key, g));
		}

		private readonly List<IDbPrincipal> permissionPrincipals = new List<IDbPrincipal>();
	}
}
