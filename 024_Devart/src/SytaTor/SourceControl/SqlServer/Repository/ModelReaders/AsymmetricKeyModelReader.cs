/*
 * Reads asymmetric keys from sys.asymmetric_keys with their owner's name, ordered by key name.
 * Read maps the algorithm code and the private key encryption type onto an SqlAsymmetricKeyModel,
 * then hands the model to the inherited Read together with the row.
 */
using System;
using Devart.SytaTor;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels;
using cGhO;
namespace SytaTor.SourceControl.SqlServer.Repository.ModelReaders
{
 internal class AsymmetricKeyModelReader : CG3F
 {
 public AsymmetricKeyModelReader() : base("AsymmetricKey") 
 {
 }

 public override string GetQuery(string schema)
 {
 if (!this.wGV8()) throw new NotSupportedException();
return
 @"SELECT
  ak.name,
  p.name AS owner,
  ak.algorithm as key_algorithm,
  ak.pvt_key_encryption_type
FROM
  sys.asymmetric_keys AS ak
LEFT JOIN sys.database_principals AS p
  ON p.principal_id = ak.principal_id
ORDER BY ak.name";
 }

 public override void Read(IDataReader d) 
 {
 var key = new SqlAsymmetricKeyModel(new ObjectModelName(this.Context.NameConverter), this.oGBa())
 {
 Algorithm = MapAlgorithm(d.GetString(d.GetOrdinal("key_algorithm"))),
 EncryptionType = SqlAsymmetricKeyModel.GetEncryptionTypeFromString(d.GetString(d.GetOrdinal("pvt_key_encryption_type")))
 };
 this.Read(key, d);
 }

 /// <summary>
 /// Maps Algorithm type value
 /// </summary>
 private AsymmetricAlgorithm MapAlgorithm(string algorithmValue)
 {
 // Only the exact codes 1R to 5R map to values 1 to 5; any other string, including one that
 // differs in case or has padding, maps to 0.
 if (algorithmValue == "1R")
 return (AsymmetricAlgorithm)1;
 else if (algorithmValue == "2R")
 return (AsymmetricAlgorithm)2;
 else if (algorithmValue == "3R")
 return (AsymmetricAlgorithm)3;
 else if (algorithmValue == "4R")
 return (AsymmetricAlgorithm)4;
 else if (algorithmValue == "5R")
 return (AsymmetricAlgorithm)5;
 else
 return (AsymmetricAlgorithm)0;
 }
 }
}
