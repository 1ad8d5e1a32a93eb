namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// Who may connect to a database (sys.databases.user_access_desc).
	/// </summary>
	public enum RestrictAccess
	{
		MULTI_USER,

		SINGLE_USER,

		RESTRICTED_USER,

		Multi = MULTI_USER,

		Single = SINGLE_USER,

		Restricted = RESTRICTED_USER
	}
}
