namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The full-text stoplists of the database.
	/// </summary>
	internal class FullTextStoplistsReader : CatalogObjectsReader
	{
		public FullTextStoplistsReader()
			: base("Full-Text Stoplists", DbObjectType.FulltextStoplist)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.FulltextStoplist;
		}
	}
}
