/*
 * Reads user table types as UserTableType objects keyed by schema_name and name. The column, index
 * and key constraint readers name UserTableType as their parent type.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the user table types.
  /// </summary>
  internal class TableTypesReader : CatalogObjectReader
  {
    public TableTypesReader()
      : base("TableTypes", DbObjectType.UserTableType)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.UserTableType);
    }
  }
}
