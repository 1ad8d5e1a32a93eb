namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The indexes and keys of the user table types.
	/// </summary>
	internal class TableTypeIndexesReader : CatalogMembersReader
	{
		public TableTypeIndexesReader()
			: base("Table Type Indexes", DbObjectType.UserTableType, DbObjectType.Index)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.TableTypeIndexConstraints;
		}
	}
}
