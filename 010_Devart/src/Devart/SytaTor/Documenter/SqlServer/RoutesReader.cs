namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The Service Broker routes of the database (the older reader provider's).
	/// </summary>
	internal class RoutesReader : CatalogObjectsReader
	{
		public RoutesReader()
			: base("Routes", DbObjectType.Route)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.Route;
		}
	}
}
