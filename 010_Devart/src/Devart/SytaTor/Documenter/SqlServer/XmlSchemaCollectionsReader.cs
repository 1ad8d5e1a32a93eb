namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The XML schema collections of the database.
	/// </summary>
	internal class XmlSchemaCollectionsReader : CatalogObjectsReader
	{
		public XmlSchemaCollectionsReader()
			: base("XML Schema Collections", DbObjectType.XmlSchemaCollection)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.XmlSchemaCollection;
		}
	}
}
