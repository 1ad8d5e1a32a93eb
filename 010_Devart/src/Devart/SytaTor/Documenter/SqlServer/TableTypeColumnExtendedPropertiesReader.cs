namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the columns of the table types (class 8).
	/// </summary>
	internal class TableTypeColumnExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public TableTypeColumnExtendedPropertiesReader()
			: base("Table Type Column Extended Properties", DbObjectType.UserTableType, DbObjectType.Column)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForTypeColumn2008;
		}
	}
}
