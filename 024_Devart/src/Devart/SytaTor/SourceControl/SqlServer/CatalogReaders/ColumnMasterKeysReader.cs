/*
 * Reads column master keys as top-level objects with no schema or parent, each named by the name
 * column of Queries.ColumnMasterKeys.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the column master keys.
  /// </summary>
  internal class ColumnMasterKeysReader : CatalogObjectReader
  {
    public ColumnMasterKeysReader()
      : base("ColumnMasterKeys", DbObjectType.ColumnMasterKey)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ColumnMasterKeys;
    }
  }
}
