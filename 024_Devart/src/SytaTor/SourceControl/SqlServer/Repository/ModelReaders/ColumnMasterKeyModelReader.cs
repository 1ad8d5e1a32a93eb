/*
 * Reads column master keys from sys.column_master_keys, ordered by name, and copies each key's
 * path and key store provider into an SqlColumnMasterKeyModel before the inherited Read. GetQuery
 * throws NotSupportedException unless the property provider reports SupportsEncryptedColumns.
 * ColumnEncryptionKeyValueModelReader later finds these models by name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.Shell;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
    
    internal class ColumnMasterKeyModelReader : fG3P
    {
 public ColumnMasterKeyModelReader() : base("СolumnMasterKey") 
 {
 }

 public override string GetQuery(string schema)
 {
 if (!((IPropertyProvider)this.KGBg()).IsPropertySupported("SupportsEncryptedColumns")) throw new NotSupportedException();
return @"SELECT
  k.name
  , k.column_master_key_id
  , k.key_store_provider_name
  , k.key_path
  , k.create_date
  , k.modify_date
  FROM sys.column_master_keys AS k
ORDER BY 
  k.name";
 }

 public override void Read(IDataReader r) 
 {
 var key = new SqlColumnMasterKeyModel(new ObjectModelName(this.Context.NameConverter), this.oGBa())
 {
 KeyPath = r.GetString(r.GetOrdinal("key_path")),
 KeyStoreProvider = r.GetString(r.GetOrdinal("key_store_provider_name"))
 };
 this.Read(key, r);
 }
 }
}
