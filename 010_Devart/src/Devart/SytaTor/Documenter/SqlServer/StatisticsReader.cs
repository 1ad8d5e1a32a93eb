namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The statistics of the tables or views.
	/// </summary>
	internal class StatisticsReader : CatalogMembersReader
	{
		public StatisticsReader(DbObjectType objectType)
			: base("Statistics of " + objectType, objectType, DbObjectType.Statistic)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.Statistics : Queries.Statistics2000;
		}
	}
}
