namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The partition functions of the database.
	/// </summary>
	internal class PartitionFunctionsReader : CatalogObjectsReader
	{
		public PartitionFunctionsReader()
			: base("Partition Functions", DbObjectType.PartitionFunction)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.PartitionFunction;
		}
	}
}
