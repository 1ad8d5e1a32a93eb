namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The check constraints of the tables or table-valued functions.
	/// </summary>
	internal class ChecksReader : CatalogMembersReader
	{
		public ChecksReader(DbObjectType objectType)
			: base("Check Constraints of " + objectType, objectType, DbObjectType.CheckConstraint)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.CheckConstraints : Queries.CheckConstraints2000;
		}
	}
}
