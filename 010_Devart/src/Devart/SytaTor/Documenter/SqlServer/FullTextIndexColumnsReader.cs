namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The columns of the full-text indexes (of tables and indexed views).
	/// </summary>
	internal class FullTextIndexColumnsReader : CatalogDetailsReader
	{
		public FullTextIndexColumnsReader()
			: base("Full-Text Index Columns", DbObjectType.Table | DbObjectType.View)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.FulltextIndexColumns : Queries.FulltextIndexColumns2000;
		}
	}
}
