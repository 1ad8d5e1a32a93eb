/*
 * Reads user CLR types as ClrType objects keyed by schema_name and name, from the shared query
 * returned without ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the user CLR types.
  /// </summary>
  internal class UserClrTypeReader : CatalogObjectReader
  {
    public UserClrTypeReader()
      : base("UserClrTypes", DbObjectType.ClrType)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ClrDataType;
    }
  }
}
