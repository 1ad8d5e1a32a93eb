/*
 * Reads extended properties of views, keyed by name under a View parent, with schema_name and
 * object_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the views.
  /// </summary>
  internal class ViewExtendedPropertiesReader : CatalogObjectReader
  {
    public ViewExtendedPropertiesReader()
      : base("ViewExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.View;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      // GetTypeCodes of the View type fills the placeholder of the object template shared with the
      // table, procedure, synonym and type readers.
      return string.Format(Queries.ExtendedPropertiesForObject2005, GetTypeCodes(this.ParentType));
    }
  }
}
