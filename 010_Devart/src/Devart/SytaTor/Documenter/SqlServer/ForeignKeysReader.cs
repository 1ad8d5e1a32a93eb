namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The foreign keys of the tables.
	/// </summary>
	internal class ForeignKeysReader : CatalogMembersReader
	{
		public ForeignKeysReader()
			: base("Foreign Keys", DbObjectType.Table, DbObjectType.ForeignKey)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.ForeignKeys : Queries.ForeignKeys2000;
		}
	}
}
