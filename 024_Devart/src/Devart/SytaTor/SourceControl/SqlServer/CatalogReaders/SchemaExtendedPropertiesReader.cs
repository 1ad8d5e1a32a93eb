/*
 * Reads extended properties of schemas as ExtendedProperty objects keyed by name. Each is tied to
 * its Schema parent through schema_name, which here names the parent rather than serving as a
 * SchemaField.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the schemas.
  /// </summary>
  internal class SchemaExtendedPropertiesReader : CatalogObjectReader
  {
    public SchemaExtendedPropertiesReader()
      : base("SchemaExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.Schema;
      this.ParentField = "schema_name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedPropertiesForSchema2005;
    }
  }
}
