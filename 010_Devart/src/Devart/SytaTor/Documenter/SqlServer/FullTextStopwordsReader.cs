namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The words of the full-text stoplists.
	/// </summary>
	internal class FullTextStopwordsReader : CatalogDetailsReader
	{
		public FullTextStopwordsReader()
			: base("Full-Text Stopwords")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.FulltextStopwords;
		}
	}
}
