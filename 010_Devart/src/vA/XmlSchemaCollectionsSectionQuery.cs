/*
 * Reads each XML schema collection into a SqlXmlSchemaCollectionModel, with its name, schema name
 * and XML text from XML_SCHEMA_NAMESPACE, and files it under its schema through tVn.
 */
using System.Data;

using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
	internal class XmlSchemaCollectionsSectionQuery : oAC
	{
        // Methods
        public XmlSchemaCollectionsSectionQuery() : base("XML Schema Collections")
        {
        }

        public override string GetQuery(string name)
        {
            // Collections in schema_id 4 are excluded, and rows are sorted by schema and then by
            // collection name.
            return "SELECT\r\n  c.name AS name,\r\n  s.name AS schema_name,\r\n  XML_SCHEMA_NAMESPACE(s.name, c.name) AS text\r\nFROM sys.xml_schema_collections c WITH(NOLOCK)\r\nINNER JOIN sys.schemas s WITH(NOLOCK)\r\n  ON c.schema_id = s.schema_id\r\nWHERE\r\n  s.schema_id <> 4\r\nORDER BY\r\n  schema_name, name";
        }

        public override void Read(IDataReader reader)
        {
            Devart.SytaTor.DbObjectModels.SqlServer.SqlXmlSchemaCollectionModel xmlSchemaCollection = new Devart.SytaTor.DbObjectModels.SqlServer.SqlXmlSchemaCollectionModel(
                new Devart.SytaTor.DbObjectModels.ObjectModelName(this.Context.NameConverter, null), V9());
            xmlSchemaCollection.Name = reader.GetString(reader.GetOrdinal("name"));
            // The text column holds the collection's contents as returned by XML_SCHEMA_NAMESPACE
            // for the schema name and collection name.
            xmlSchemaCollection.XmlData = reader.GetString(reader.GetOrdinal("text"));
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            this.tVn(xmlSchemaCollection, schemaName, null);
        }
    }
}
