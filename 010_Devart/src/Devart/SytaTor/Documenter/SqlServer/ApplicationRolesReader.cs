namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The application roles of the database (the older reader provider's; the roles query gives the database roles with them).
	/// </summary>
	internal class ApplicationRolesReader : CatalogObjectsReader
	{
		public ApplicationRolesReader()
			: base("Application Roles", DbObjectType.ApplicationRole)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.Role2005 : Queries.Role2000;
		}
	}
}
