namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// The state of a SQL Server permission (sys.*_permissions.state: G, W, D). The short names
	/// are the same states under the names the server pages use.
	/// </summary>
	public enum SqlPrivilegeState
	{
		None = 0,
		Granted = 1,
		GrantedWithOption = 2,
		Denied = 3,
		Grant = Granted,
		GrantWithGrant = GrantedWithOption,
		Deny = Denied
	}
}
