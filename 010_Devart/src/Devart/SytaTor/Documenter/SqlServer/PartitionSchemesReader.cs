namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The partition schemes of the database.
	/// </summary>
	internal class PartitionSchemesReader : CatalogObjectsReader
	{
		public PartitionSchemesReader()
			: base("Partition Schemes", DbObjectType.PartitionScheme)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.PartitionScheme;
		}
	}
}
