namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the database (class 0).
	/// </summary>
	internal class DatabaseExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public DatabaseExtendedPropertiesReader()
			: base("Database Extended Properties", DbObjectType.Database, null)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForDatabase2005;
		}
	}
}
