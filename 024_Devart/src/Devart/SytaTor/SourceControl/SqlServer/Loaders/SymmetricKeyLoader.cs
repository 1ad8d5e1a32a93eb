/*
 * Loads symmetric keys from SQL Server 2005 and later. Each one gets its algorithm from a short
 * code, and then its name, database attachment and owner through the shared base Read.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class SymmetricKeyLoader : AuthorizableObjectLoader
	{
		public SymmetricKeyLoader()
			: base("SymmetricKey")
		{
		}

		public override string GetQuery(string queryName)
		{
			if (IsSql2005OrLater())
			{
				return "SELECT\r\n  sk.name,\r\n  p.name AS owner,\r\n  sk.key_algorithm\r\nFROM\r\n  sys.symmetric_keys AS sk\r\nLEFT JOIN sys.database_principals AS p\r\n  ON p.principal_id = sk.principal_id\r\nORDER BY sk.name";
			}
			// Older servers have no symmetric keys, so asking for the query throws.
			throw new System.NotSupportedException();
		}

		public override void Read(IDataReader dr)
		{
			SqlSymmetricKeyModel sqlSymmetricKeyModel = new SqlSymmetricKeyModel(new ObjectModelName(Context.NameConverter, null), CreateInformation());
			sqlSymmetricKeyModel.Algorithm = ParseAlgorithm(dr.GetString(dr.GetOrdinal("key_algorithm")));
			// The algorithm is set first because the base Read registers the model.
			Read(sqlSymmetricKeyModel, dr);
		}

		private SymmetricAlgorithm ParseAlgorithm(string algorithmCode)
		{
			// Codes are trimmed and upper-cased before matching, and any code not listed gives
			// Unknown.
			switch (algorithmCode.Trim().ToUpper())
			{
			case "R2":
				return SymmetricAlgorithm.RC2;
			case "R4":
				return SymmetricAlgorithm.RC4;
			case "D":
				return SymmetricAlgorithm.Des;
			case "D3":
				return SymmetricAlgorithm.TripleDes;
			case "DX":
				return SymmetricAlgorithm.DesX;
			case "A1":
				return SymmetricAlgorithm.Aes128;
			case "A2":
				return SymmetricAlgorithm.Aes192;
			case "A3":
				return SymmetricAlgorithm.Aes256;
			case "RX":
				return SymmetricAlgorithm.RC4_128;
			case "DT":
				return SymmetricAlgorithm.TripleDes3Key;
			default:
				return SymmetricAlgorithm.Unknown;
			}
		}
	}
}
