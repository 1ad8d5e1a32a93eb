namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The full-text indexes of the tables.
	/// </summary>
	internal class FullTextIndexesReader : CatalogMembersReader
	{
		public FullTextIndexesReader()
			: base("Full-Text Indexes", DbObjectType.Table, DbObjectType.Index)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.FulltextIndexes : Queries.FulltextIndexes2000;
		}
	}
}
