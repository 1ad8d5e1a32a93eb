using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A database role or, with IsApplicationRole, an application role; Owner is its database,
	/// PrincipalName the principal that owns the role (AUTHORIZATION).
	/// </summary>
	public class SqlRole : DbPrincipal
	{
		private List<RoleMember> roleMembers = new List<RoleMember>();

		public SqlRole(IIocContainer container, string name, string database, bool isApplicationRole, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, database, connectionSupport, serverInformation)
		{
			IsApplicationRole = isApplicationRole;
		}

		public override string ObjectType => IsApplicationRole ? "ApplicationRole" : "DatabaseRole";

		public bool IsApplicationRole { get; set; }

		public string PrincipalName { get; set; }

		/// <summary>
		/// The default schema of an application role.
		/// </summary>
		public string DefaultSchema { get; set; }

		public List<RoleMember> RoleMembers => roleMembers;

		public override string GetAlterText(IDbObject original)
		{
			return SqlSecurityScriptBuilder.GetAlterText(this, original);
		}

		protected override void CloneInternal(DbObject clone)
		{
			base.CloneInternal(clone);
			((SqlRole)clone).roleMembers = new List<RoleMember>(roleMembers.ConvertAll(m => new RoleMember(m.MemberId, m.Name)));
		}
	}
}
