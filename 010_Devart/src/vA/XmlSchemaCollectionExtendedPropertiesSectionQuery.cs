/*
 * Reads extended properties attached to XML schema collections. GetQuery returns a query text only
 * when M5() is true and throws NotSupportedException otherwise. Read builds each property model
 * through bo, links it to its parent collection through IP using the schema and object names, and
 * hands it to bb.
 */
using System;
using System.Data;

using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
	internal class XmlSchemaCollectionExtendedPropertiesSectionQuery : DAq
	{
        // Methods
        public XmlSchemaCollectionExtendedPropertiesSectionQuery() : base(Devart.SytaTor.DbObjectType.XmlSchemaCollection, "XML Schema Collection Extended Properties")
        {
        }

        public override string GetQuery(string name)
        {
            // The double negation reduces to M5().
            if (!(!M5()))
            {
                // Only class 10 rows are kept, and their major_id is matched to xml_collection_id.
                // The SQL_VARIANT_PROPERTY columns describe the base type, precision, scale,
                // collation and maximum length of the sql_variant value.
                return "SELECT\r\n  SCHEMA_NAME(t.schema_id) AS schema_name,\r\n  t.name AS object_name,\r\n  p.name,\r\n  p.class,\r\n  p.value AS property_value,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength\r\nFROM sys.extended_properties AS p WITH(NOLOCK)\r\nJOIN sys.xml_schema_collections AS t WITH(NOLOCK) ON p.major_id = t.xml_collection_id\r\nWHERE\r\n  p.class = 10\r\nORDER BY\r\n  schema_name,\r\n  t.name,\r\n  p.name";
            }
            throw new System.NotSupportedException();
        }

        public override void Read(IDataReader reader)
        {
            Devart.SytaTor.DbObjectModels.SqlServer.SqlExtendedPropertyModel sqlExtendedPropertyModel = this.bo(reader);
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string objectName = reader.GetString(reader.GetOrdinal("object_name"));
            sqlExtendedPropertyModel.Parent = this.IP(schemaName, objectName, Devart.SytaTor.DbObjectType.XmlSchemaCollection, null);
            base.bb(sqlExtendedPropertyModel, null);
        }
    }
}
