namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The contracts of the Service Broker services (the older reader provider's).
	/// </summary>
	internal class ServiceContractsReader : CatalogDetailsReader
	{
		public ServiceContractsReader()
			: base("Service Contracts")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ServiceContracts;
		}
	}
}
