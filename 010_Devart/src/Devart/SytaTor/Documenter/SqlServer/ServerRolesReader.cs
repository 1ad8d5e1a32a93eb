namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The server roles (the older reader provider's).
	/// </summary>
	internal class ServerRolesReader : CatalogDetailsReader
	{
		public ServerRolesReader()
			: base("Server Roles")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ServerRole2005;
		}
	}
}
