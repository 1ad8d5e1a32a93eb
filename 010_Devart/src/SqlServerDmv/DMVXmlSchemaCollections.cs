/*
 * Reads XML schema collections and their extended properties from SQL Server catalog views. Each
 * reader supplies its SQL, and its Read method maps one result row to a model. Rows come ordered
 * by schema and name. Property rows link to their owning collection by schema and object name.
 */
using System;
using System.Data;

using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SqlServerDmv
{
	internal class XmlSchemaCollectionExtendedPropertyReader : DmvExtendedPropertyReader
	{
		public XmlSchemaCollectionExtendedPropertyReader()
			: base(Devart.SytaTor.DbObjectType.XmlSchemaCollection, "XML Schema Collection Extended Properties")
		{
		}

		public override string GetPropertiesQuery(string cacheName)
		{
			// Only servers that pass the 2005-or-later check get a query; any other version throws
			// NotSupportedException.
			if (IsSql2005OrLater())
			{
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

			throw new System.NotSupportedException();
		}

		public override void Read(IDataReader r)
		{
			SqlExtendedPropertyModel model = ReadExtProp(r);

			String schemaName = r.GetString(r.GetOrdinal("schema_name"));
			String objName = r.GetString(r.GetOrdinal("object_name"));
			// The row has no collection id, so the parent reference is built from the schema name
			// and object name alone.
			model.Parent = NewObjectRef(schemaName, objName, Devart.SytaTor.DbObjectType.XmlSchemaCollection, Devart.SytaTor.DbObjectReferenceType.None);

			ReadAttributes(model, null);
		}
	}

	internal class XmlSchemaCollectionReader : DmvObjectReader
	{
		public XmlSchemaCollectionReader()
			: base("XML Schema Collections")
		{
		}

		public override string GetQuery(string cacheName)
		{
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

		public override void Read(IDataReader r)
		{
			SqlXmlSchemaCollectionModel model = new SqlXmlSchemaCollectionModel(new ObjectModelName(Context.NameConverter, null), ReadFillInfo());

			model.Name = r.GetString(r.GetOrdinal("name"));
			// The text column holds the XML_SCHEMA_NAMESPACE output for this collection.
			model.XmlData = r.GetString(r.GetOrdinal("text"));

			String schemaName = r.GetString(r.GetOrdinal("schema_name"));
			// The schema name goes through ReadAttributes, because the name object was created
			// with null.
			ReadAttributes(model, schemaName, null);
		}
	}
}
