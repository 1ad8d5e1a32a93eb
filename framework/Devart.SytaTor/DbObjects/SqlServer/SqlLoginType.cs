namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// How a login authenticates (sys.server_principals.type: S, U/G, C, K, E/X).
	/// </summary>
	public enum SqlLoginType
	{
		SqlServer,
		Windows,
		Certificate,
		AsymmetricKey,
		External
	}
}
