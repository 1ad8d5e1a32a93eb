namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the schemas (class 3).
	/// </summary>
	internal class SchemaExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public SchemaExtendedPropertiesReader()
			: base("Schema Extended Properties", DbObjectType.Schema, null)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForSchema2005;
		}
	}
}
