/*
 * Reads extended properties of XML schema collections, keyed by name under an XmlSchemaCollection
 * parent, with schema_name and object_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the XML schema collections.
  /// </summary>
  internal class XmlSchemaCollectionExtendedPropertiesReader : CatalogObjectReader
  {
    public XmlSchemaCollectionExtendedPropertiesReader()
      : base("XmlSchemaCollectionExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.XmlSchemaCollection;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      // The query text is returned as is, without ApplyConditions or type codes.
      return Queries.ExtendedPropertiesForXmlSchemaCollection2005;
    }
  }
}
