namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The columns of the indexes of the tables, views, table types or functions.
	/// </summary>
	internal class IndexColumnsReader : CatalogDetailsReader
	{
		public IndexColumnsReader(DbObjectType objectType)
			: base("Index Columns of " + objectType, objectType)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.IndexColumns2005 : Queries.IndexColumns2000;
		}
	}
}
