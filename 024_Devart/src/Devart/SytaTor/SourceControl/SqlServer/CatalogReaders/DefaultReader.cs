/*
 * Reads default objects named by default_name within default_schema. GetQuery uses
 * Queries.Defaults2012 when IsServerVersion2012AndFurther() is true and Queries.Defaults2005
 * otherwise, then applies the conditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the default objects.
  /// </summary>
  internal class DefaultReader : CatalogObjectReader
  {
    public DefaultReader()
      : base("Defaults", DbObjectType.Default)
    {
      this.NameField = "default_name";
      this.SchemaField = "default_schema";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(this.IsServerVersion2012AndFurther() ? Queries.Defaults2012 : Queries.Defaults2005);
    }
  }
}
