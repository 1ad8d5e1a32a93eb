namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the XML schema collections (class 10).
	/// </summary>
	internal class XmlSchemaCollectionExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public XmlSchemaCollectionExtendedPropertiesReader()
			: base("XML Schema Collection Extended Properties", DbObjectType.XmlSchemaCollection, null)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.ExtendedPropertiesForXmlSchemaCollection2005;
		}
	}
}
