namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The default constraints of the tables or table-valued functions.
	/// </summary>
	internal class ColumnDefaultsReader : CatalogMembersReader
	{
		public ColumnDefaultsReader(DbObjectType objectType)
			: base("Default Constraints of " + objectType, objectType, DbObjectType.DefaultConstraint)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.DefaultConstraints : Queries.DefaultConstraints2000;
		}
	}
}
