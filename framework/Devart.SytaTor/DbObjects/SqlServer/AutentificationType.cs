namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// How a database user authenticates (sys.database_principals.authentication_type: 0 none,
	/// 1 instance (login), 2 database (password), 3 Windows, 4 external).
	/// </summary>
	public enum AutentificationType
	{
		None,
		SchemaOnly,
		Instance,
		WithPassword,
		WindowsUser,
		AzureActiveDirectoryUser
	}
}
