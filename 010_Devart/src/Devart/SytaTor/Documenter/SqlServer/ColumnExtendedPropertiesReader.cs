namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the columns (class 1, minor id).
	/// </summary>
	internal class ColumnExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public ColumnExtendedPropertiesReader()
			: base("Column Extended Properties", DbObjectType.Table | DbObjectType.View | DbObjectType.TableValuedFunction, DbObjectType.Column)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForColumn2005;
		}
	}
}
