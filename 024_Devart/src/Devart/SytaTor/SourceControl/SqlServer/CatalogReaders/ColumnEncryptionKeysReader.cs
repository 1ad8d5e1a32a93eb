/*
 * Reads column encryption keys as top-level objects named by the name column. Their values come
 * from the values reader, which links back through this same name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the column encryption keys.
  /// </summary>
  internal class ColumnEncryptionKeysReader : CatalogObjectReader
  {
    public ColumnEncryptionKeysReader()
      : base("ColumnEncryptionKeys", DbObjectType.ColumnEncryptionKey)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ColumnEncryptionKeys;
    }
  }
}
