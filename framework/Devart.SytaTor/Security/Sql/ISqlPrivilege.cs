namespace Devart.SytaTor.Security.Sql
{
	/// <summary>
	/// A SQL Server permission with its state.
	/// </summary>
	public interface ISqlPrivilege
	{
		SqlPrivilegeState State { get; set; }
	}
}
