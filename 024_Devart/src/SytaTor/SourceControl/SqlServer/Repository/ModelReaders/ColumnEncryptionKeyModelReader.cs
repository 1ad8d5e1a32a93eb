/*
 * Reads column encryption keys by name from sys.column_encryption_keys and hands each new
 * SqlColumnEncryptionKeyModel to the inherited Read; their encrypted values are added afterwards
 * by ColumnEncryptionKeyValueModelReader, which looks these models up.
 */
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    using System;
    using System.Data;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;
    using Devart.Shell;

    internal class ColumnEncryptionKeyModelReader : fG3P
    {
 public ColumnEncryptionKeyModelReader() : base("ColumnEncryptionKey")
 {
 }

 public override string GetQuery(string schema)
 {
 // GetQuery throws NotSupportedException unless the property provider reports
 // SupportsEncryptedColumns.
 if (!((IPropertyProvider)this.KGBg()).IsPropertySupported("SupportsEncryptedColumns")) throw new NotSupportedException();
return @"SELECT
  k.name
  , k.column_encryption_key_id
  , k.create_date
  , k.modify_date
  FROM sys.column_encryption_keys AS k
ORDER BY
  k.name";
 }

        public override void Read(IDataReader reader)
        {
            var ceKey = new SqlColumnEncryptionKeyModel(new ObjectModelName(this.Context.NameConverter), this.oGBa());
            this.Read(ceKey, reader);
        }
 }
}
