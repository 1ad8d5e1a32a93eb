namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The Service Broker priorities of the database (the older reader provider's).
	/// </summary>
	internal class BrokerPrioritiesReader : CatalogDetailsReader
	{
		public BrokerPrioritiesReader()
			: base("Broker Priorities")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.BrokerPriority;
		}
	}
}
