/*
 * Reads extended properties attached to functions. Each property is named by name within
 * schema_name and linked to its function by object_name. The shared object-property template is
 * narrowed by formatting in GetTypeCodes for the Function kind, with no ApplyConditions step.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the functions.
  /// </summary>
  internal class FunctionExtendedPropertiesReader : CatalogObjectReader
  {
    public FunctionExtendedPropertiesReader()
      : base("FunctionExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Function;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      return string.Format(Queries.ExtendedPropertiesForObject2005, GetTypeCodes(this.ParentType));
    }
  }
}
