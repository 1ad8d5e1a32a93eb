namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// A permission as several principals hold it: BelongsToAllUsers when every one holds it,
	/// AdminOptionHasValue / DenyOptionHasValue when they agree on the grant option / the deny.
	/// </summary>
	public class SqlGroupPrivilege : SqlPrivilege
	{
		public SqlGroupPrivilege(Privilege privilege, bool belongsToAllUsers, bool adminOptionHasValue, bool denyOptionHasValue)
			: base(privilege.Name, privilege.ObjectName, privilege.ObjectOwner, privilege is ISqlPrivilege ? ((ISqlPrivilege)privilege).State : SqlPrivilegeState.Granted)
		{
			ObjectType = privilege.ObjectType;
			Column = privilege.Column;
			BelongsToAllUsers = belongsToAllUsers;
			AdminOptionHasValue = adminOptionHasValue;
			DenyOptionHasValue = denyOptionHasValue;
		}

		public bool BelongsToAllUsers { get; set; }

		public bool AdminOptionHasValue { get; set; }

		public bool DenyOptionHasValue { get; set; }
	}
}
