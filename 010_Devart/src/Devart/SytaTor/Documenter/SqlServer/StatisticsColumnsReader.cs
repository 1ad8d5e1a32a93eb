namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The columns of the statistics of the tables or views.
	/// </summary>
	internal class StatisticsColumnsReader : CatalogDetailsReader
	{
		public StatisticsColumnsReader(DbObjectType objectType)
			: base("Statistics Columns of " + objectType, objectType)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.StatisticsColumns : Queries.StatisticsColumns2000;
		}
	}
}
