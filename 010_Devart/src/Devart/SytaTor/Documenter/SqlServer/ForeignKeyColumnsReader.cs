namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The columns of the foreign keys.
	/// </summary>
	internal class ForeignKeyColumnsReader : CatalogDetailsReader
	{
		public ForeignKeyColumnsReader()
			: base("Foreign Key Columns")
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ForeignKeyColumns;
		}
	}
}
