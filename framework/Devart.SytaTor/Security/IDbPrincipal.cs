namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A principal (login, user, role) with the permissions granted or denied to it: server or
	/// database wide (SystemPrivileges) and on objects and schemas (ObjectPrivileges).
	/// </summary>
	public interface IDbPrincipal
	{
		string Name { get; set; }

		string Password { get; set; }

		PrivilegeCollection SystemPrivileges { get; }

		PrivilegeCollection ObjectPrivileges { get; }
	}
}
