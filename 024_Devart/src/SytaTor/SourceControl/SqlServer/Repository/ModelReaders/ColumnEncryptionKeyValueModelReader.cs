/*
 * Attaches encrypted values to column encryption keys that were already loaded. BeforeFetch takes
 * the master key and encryption key collections from the context, so it must run before any Read.
 * Each row then finds its master key and its key by name through JGBi, builds an
 * EncryptionKeyValue with the algorithm, a reference to the master key and the encrypted bytes,
 * and appends it to that key's Values.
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
    
    /// <summary>
    /// Loads key values. 
    /// </summary>
    internal class ColumnEncryptionKeyValueModelReader : fG3P
    {
 private IDescribeModelCollection _mkeys;
 private IDescribeModelCollection _keys;
 private int _mkeyIndex;
 private int _keyIndex;

 public ColumnEncryptionKeyValueModelReader() : base("ColumnEncryptionKeyValue") 
 {
 }

 public override string GetQuery(string schema)
 {
 if (!((IPropertyProvider)this.KGBg()).IsPropertySupported("SupportsEncryptedColumns")) throw new NotSupportedException();
return
 @"SELECT
  k.name
  , k.column_encryption_key_id
  , k.create_date
  , k.modify_date
  , kv.column_master_key_id
  , kv.[encrypted_value]
  , kv.encryption_algorithm_name
  , km.name as column_master_key_name
  FROM sys.column_encryption_keys AS k
  INNER JOIN sys.column_encryption_key_values AS kv ON k.column_encryption_key_id = kv.column_encryption_key_id
  INNER JOIN sys.column_master_keys AS km ON kv.column_master_key_id = km.column_master_key_id
ORDER BY
  k.name";
 }

 public override void BeforeFetch()
 {
 base.BeforeFetch();
 _mkeys = this.Context.GetCollection(this, DbObjectType.ColumnMasterKey);
 _keys = this.Context.GetCollection(this, DbObjectType.ColumnEncryptionKey);
 }

 public override void Read(IDataReader d)
 {
 // _mkeyIndex restarts at 0 on every row while _keyIndex keeps its last value; the rows are sorted
 // by key name, not by master key name.
 _mkeyIndex = 0;
 var mkey = this.kGBD.JGBi(_mkeys, d.GetString(d.GetOrdinal("column_master_key_name")), ref _mkeyIndex) as SqlColumnMasterKeyModel;
 var key = this.kGBD.JGBi(_keys, d.GetString(d.GetOrdinal("name")), ref _keyIndex) as SqlColumnEncryptionKeyModel;

 var value = new EncryptionKeyValue()
 {
 Algorithm = d.GetString(d.GetOrdinal("encryption_algorithm_name")),
 ColumnMasterKey = new DbObjectReference()
 {
 Location = mkey.Location,
 Name = mkey.Name,
 ObjectType = mkey.Type,
 Object = mkey
 }
 };

 // GetBytes with a null buffer returns the field's length, which sizes the array; the second call
 // then copies all the bytes into it.
 var value2 = new byte[d.GetBytes(d.GetOrdinal("encrypted_value"), 0L, null, 0, 0)];
 d.GetBytes(d.GetOrdinal("encrypted_value"), 0L, value2, 0, value2.Length);
 value.EncryptedValue = value2;

 key.Values.Add(value);
 }
 }
}
