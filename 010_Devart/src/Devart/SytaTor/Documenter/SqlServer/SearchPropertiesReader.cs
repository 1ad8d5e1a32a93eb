namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The properties of the search property lists.
	/// </summary>
	internal class SearchPropertiesReader : CatalogDetailsReader
	{
		public SearchPropertiesReader()
			: base("Search Properties")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.SearchProperties;
		}
	}
}
