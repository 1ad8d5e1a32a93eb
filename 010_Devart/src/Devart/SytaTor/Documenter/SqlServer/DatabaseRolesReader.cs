namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The database roles of the database (the older reader provider's).
	/// </summary>
	internal class DatabaseRolesReader : CatalogObjectsReader
	{
		public DatabaseRolesReader()
			: base("Database Roles", DbObjectType.DatabaseRole)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.Role2005 : Queries.Role2000;
		}
	}
}
