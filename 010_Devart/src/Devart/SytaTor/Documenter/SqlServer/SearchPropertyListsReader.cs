namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The search property lists of the database.
	/// </summary>
	internal class SearchPropertyListsReader : CatalogObjectsReader
	{
		public SearchPropertyListsReader()
			: base("Search Property Lists", DbObjectType.SearchPropertyList)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.SearchPropertyList;
		}
	}
}
