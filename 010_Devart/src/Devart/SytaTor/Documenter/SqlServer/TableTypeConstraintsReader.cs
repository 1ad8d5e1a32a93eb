namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The default constraints of the user table types.
	/// </summary>
	internal class TableTypeConstraintsReader : CatalogMembersReader
	{
		public TableTypeConstraintsReader()
			: base("Table Type Default Constraints", DbObjectType.UserTableType, DbObjectType.DefaultConstraint)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.TableTypeDefaultConstraints;
		}
	}
}
