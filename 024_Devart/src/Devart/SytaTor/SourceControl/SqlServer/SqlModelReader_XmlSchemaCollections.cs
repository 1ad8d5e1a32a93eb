/*
 * Reads XML schema collections. One query lists each collection with its schema name and the text
 * that XML_SCHEMA_NAMESPACE returns. Read turns each row into a collection model, which
 * ApplyCallback receives together with its schema name.
 */
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Common;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Repository;
using System.Data;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Common.SqlServer.SqlParser;
using Devart.SytaTor.DbObjects.ConnectionInfo;
using Devart.SytaTor.Interfaces;

namespace Devart.SytaTor.SourceControl.SqlServer
{
    partial class SqlModelReader
    {
        private class XmlCollectionReader : SchemaObjectReader
        {
            public XmlCollectionReader() : base ("XmlCollection") { }

            public override string GetQuery(string connectedDatabase)
            {
  // Collections in the schema whose id is 4 are left out, and rows are sorted by schema and then
  // by collection name. The same query is returned whatever the server version or connected
  // database.
  return
@"SELECT
  c.name AS name,
  s.name AS schema_name,
  XML_SCHEMA_NAMESPACE(s.name, c.name) AS text
FROM sys.xml_schema_collections c
INNER JOIN sys.schemas s
  ON c.schema_id = s.schema_id
WHERE
  s.schema_id <> 4
ORDER BY
  schema_name, name";
            }

            public override void Read(IDataReader reader)
            {
                SqlXmlSchemaCollectionModel xmlCollection = new SqlXmlSchemaCollectionModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), GetObjectModelFactory());
                xmlCollection.Name = reader.GetString(reader.GetOrdinal("name"));
                xmlCollection.XmlData = reader.GetString(reader.GetOrdinal("text"));
                ApplyCallback(xmlCollection, reader.GetString(reader.GetOrdinal("schema_name")), null);
            }
        }
    }
}
