/*
 * A server role, which has no owner, with a list of its member logins exposed directly so that
 * callers change it in place; alter text comes from SqlSecurityScriptBuilder.
 */
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A server role (sys.server_principals type R) and its member logins.
	/// </summary>
	public class SqlServerRole : DbPrincipal
	{
		private List<RoleMember> roleMembers = new List<RoleMember>();

		public SqlServerRole(IIocContainer container, string name, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, null, connectionSupport, serverInformation)
		{
		}

		public override string ObjectType => "ServerRole";

		public List<RoleMember> RoleMembers => roleMembers;

		public override string GetAlterText(IDbObject original)
		{
			return SqlSecurityScriptBuilder.GetAlterText(this, original);
		}

		protected override void CloneInternal(DbObject clone)
		{
			// After the base copy, the clone gets its own list of new RoleMember objects built
			// from MemberId and Name, so editing one role's members leaves the other's alone.
			base.CloneInternal(clone);
			((SqlServerRole)clone).roleMembers = new List<RoleMember>(roleMembers.ConvertAll(m => new RoleMember(m.MemberId, m.Name)));
		}
	}
}
