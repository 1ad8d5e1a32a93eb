namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The synonyms of the database (the older reader provider's).
	/// </summary>
	internal class SynonymsReader : CatalogObjectsReader
	{
		public SynonymsReader()
			: base("Synonyms", DbObjectType.Synonym)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.Synonym;
		}
	}
}
