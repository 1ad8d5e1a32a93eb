/*
 * Reads user functions as schema-scoped top-level objects named by routine_name within
 * schema_name. GetQuery uses the Azure template when IsAzureSqlDB() is true and applies the
 * conditions to it.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the user functions.
  /// </summary>
  internal class FunctionsReader : CatalogObjectReader
  {
    public FunctionsReader()
      : base("Functions", DbObjectType.Function)
    {
      this.NameField = "routine_name";
      this.SchemaField = "schema_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(this.IsAzureSqlDB() ? Queries.Functions2005Azure : Queries.Functions2005);
    }
  }
}
