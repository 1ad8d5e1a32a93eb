namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The user table types of the database.
	/// </summary>
	internal class TableTypesReader : CatalogObjectsReader
	{
		public TableTypesReader()
			: base("Table Types", DbObjectType.UserTableType)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.UserTableType;
		}
	}
}
