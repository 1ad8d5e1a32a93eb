namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The CLR types of the database.
	/// </summary>
	internal class ClrTypesReader : CatalogObjectsReader
	{
		public ClrTypesReader()
			: base("CLR Types", DbObjectType.ClrType)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ClrDataType;
		}
	}
}
