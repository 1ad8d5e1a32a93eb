namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The boundary values of the partition functions.
	/// </summary>
	internal class PartitionRangeValuesReader : CatalogDetailsReader
	{
		public PartitionRangeValuesReader()
			: base("Partition Range Values")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.PartitionFunctionRange;
		}
	}
}
