namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The filters of the filtered indexes (read with the indexes), so it does not run.
	/// </summary>
	internal class IndexFiltersReader : CatalogDetailsReader
	{
		public IndexFiltersReader(DbObjectType objectType)
			: base("Index Filters of " + objectType)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
