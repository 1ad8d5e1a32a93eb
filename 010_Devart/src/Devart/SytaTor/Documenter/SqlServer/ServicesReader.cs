namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The Service Broker services of the database (the older reader provider's).
	/// </summary>
	internal class ServicesReader : CatalogObjectsReader
	{
		public ServicesReader()
			: base("Services", DbObjectType.Service)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.Service;
		}
	}
}
