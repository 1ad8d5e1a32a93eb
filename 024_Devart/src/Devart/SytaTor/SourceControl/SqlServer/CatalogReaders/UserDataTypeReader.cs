/*
 * Reads user data types as DataType objects. The schema comes from type_schema_name rather than
 * schema_name as in most readers, and the query is used unchanged.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the user data types.
  /// </summary>
  internal class UserDataTypeReader : CatalogObjectReader
  {
    public UserDataTypeReader()
      : base("UserDataTypes", DbObjectType.DataType)
    {
      this.NameField = "name";
      this.SchemaField = "type_schema_name";
    }

    public override string GetQuery(string database)
    {
      return Queries.DataType;
    }
  }
}
