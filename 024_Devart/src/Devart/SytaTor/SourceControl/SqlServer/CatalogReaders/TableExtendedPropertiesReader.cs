/*
 * Reads extended properties of tables, keyed by name under a Table parent, with schema_name and
 * object_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the tables.
  /// </summary>
  internal class TableExtendedPropertiesReader : CatalogObjectReader
  {
    public TableExtendedPropertiesReader()
      : base("TableExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Table;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      // This reader uses the same template as the view, procedure, synonym and type readers; only
      // the type codes from GetTypeCodes differ.
      return string.Format(Queries.ExtendedPropertiesForObject2005, GetTypeCodes(this.ParentType));
    }
  }
}
