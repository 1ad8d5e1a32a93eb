namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The filegroups of the partition schemes.
	/// </summary>
	internal class PartitionSchemeFileGroupsReader : CatalogDetailsReader
	{
		public PartitionSchemeFileGroupsReader()
			: base("Partition Scheme File Groups")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.PartitionSchemeFilegroup;
		}
	}
}
