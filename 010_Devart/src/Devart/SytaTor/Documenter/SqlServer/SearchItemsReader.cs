namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The full-text search items of the server or the database; no catalog query of its own here, so it does not run.
	/// </summary>
	internal class SearchItemsReader : CatalogDetailsReader
	{
		public SearchItemsReader(bool serverLevel)
			: base("Search Items")
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
