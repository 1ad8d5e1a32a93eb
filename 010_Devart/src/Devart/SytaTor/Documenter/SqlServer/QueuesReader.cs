namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The Service Broker queues of the database.
	/// </summary>
	internal class QueuesReader : CatalogObjectsReader
	{
		public QueuesReader()
			: base("Queues", DbObjectType.Queue)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.Queue;
		}
	}
}
