/*
 * Reads extended properties attached to XML schema collections. The query joins each property to
 * its collection by id. Read turns each result row into a property model, sets its parent by
 * schema and collection name, and hands it to ApplyCallback.
 */
using System;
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

namespace Devart.SytaTor.SourceControl.SqlServer
{
    partial class SqlModelReader
    {
        private class XmlSchemaCollectionExtendedPropertyReader : ExtendedPropertyReaderBase
        {
            public XmlSchemaCollectionExtendedPropertyReader() : base(DbObjectType.XmlSchemaCollection, "XmlSchemaCollectionExtendedProperties") { }

            public override string GetQuery(string connectedDatabase)
            {
                if (IsSs2005Plus())
                {
                    // Only property class 10 is selected. Rows are ordered by schema, collection
                    // and property name, so the properties of one collection come out together.
                    return 
@"SELECT
  SCHEMA_NAME(t.schema_id) AS schema_name,
  t.name AS object_name,
  p.name,
  p.class,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p
JOIN sys.xml_schema_collections AS t ON p.major_id = t.xml_collection_id
WHERE
  p.class = 10
ORDER BY
  schema_name,
  t.name,
  p.name";
                }
                // A server for which IsSs2005Plus is false has no query here, so asking for one
                // throws instead of returning SQL.
                throw new NotSupportedException();
            }

            public override void Read(IDataReader reader)
            {
                SqlExtendedPropertyModel propertyModel = ReadProperty(reader);
                string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
                string parentName = reader.GetString(reader.GetOrdinal("object_name"));              
                // ReadProperty has already read the property columns. Here the parent reference is
                // found or added from the row's schema and collection names.
                propertyModel.Parent = GetOrAddChildTable(schemaName, parentName, DbObjectType.XmlSchemaCollection, DbObjectReferenceType.General);                
                ApplyCallback(propertyModel, null);
            }
        }
    }
}
