/*
 * Reads each key value as a child of its column encryption key. The row is named by its column
 * master key name, and the name column links it to the parent key.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the values of the column encryption keys.
  /// </summary>
  internal class ColumnEncryptionKeyValuesReader : CatalogObjectReader
  {
    public ColumnEncryptionKeyValuesReader()
      : base("ColumnEncryptionKeyValues", DbObjectType.ColumnEncryptionKey)
    {
      this.NameField = "column_master_key_name";
      this.ParentType = DbObjectType.ColumnEncryptionKey;
      this.ParentField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ColumnEncryptionKeyValues;
    }
  }
}
