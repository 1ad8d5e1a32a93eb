namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The full-text catalogs of the database.
	/// </summary>
	internal class FullTextCatalogsReader : CatalogObjectsReader
	{
		public FullTextCatalogsReader()
			: base("Full-Text Catalogs", DbObjectType.FulltextCatalog)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.FullTextCatalog2005 : Queries.FullTextCatalog2000;
		}
	}
}
