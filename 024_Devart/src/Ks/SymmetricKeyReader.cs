/*
 * Builds a SqlSymmetricKeyModel per symmetric key and sets its algorithm from the key_algorithm
 * code. The inherited Read then sets the name, attaches the key to the database and reads the
 * owner.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	/// <summary>
	/// Reads symmetric keys with their owner and algorithm. Not supported when Is2005OrGreater() is false.
	/// </summary>
	internal class SymmetricKeyReader : OwnedDatabaseObjectReader
	{
		public SymmetricKeyReader() : base("SymmetricKey")
		{
		}

		public override string GetQuery(string schemaName)
		{
			// The query relies on sys.symmetric_keys and sys.database_principals, so older servers
			// are refused before any SQL is built.
			if (!this.Is2005OrGreater())
			{
				throw new NotSupportedException();
			}
			return "SELECT\r\n  sk.name,\r\n  p.name AS owner,\r\n  sk.key_algorithm\r\nFROM\r\n  sys.symmetric_keys AS sk WITH(NOLOCK)\r\nLEFT JOIN sys.database_principals AS p WITH(NOLOCK)\r\n  ON p.principal_id = sk.principal_id\r\nORDER BY sk.name";
		}

		public override void Read(IDataReader d)
		{
			SqlSymmetricKeyModel sqlSymmetricKeyModel = new SqlSymmetricKeyModel(new ObjectModelName(base.Context.NameConverter, (IServerInformation)null), this.CreateModelPath());
			// key_algorithm is read with GetString, so it must be non-null on every row.
			sqlSymmetricKeyModel.Algorithm = this.ParseAlgorithm(d.GetString(d.GetOrdinal("key_algorithm")));
			this.Read(sqlSymmetricKeyModel, d);
		}

		private SymmetricAlgorithm ParseAlgorithm(string v)
		{
			// Codes are trimmed and upper-cased first, so "a3 " matches A3 and gives AES256. Any
			// unlisted code gives Unknown rather than an exception.
			switch (v.Trim().ToUpper())
			{
				case "D":
					return SymmetricAlgorithm.DES;
				case "D3":
					return SymmetricAlgorithm.TripleDes;
				case "DT":
					return SymmetricAlgorithm.DESTriple;
				case "R2":
					return SymmetricAlgorithm.RC2;
				case "R4":
					return SymmetricAlgorithm.RC4;
				case "RX":
					return SymmetricAlgorithm.RC4_128;
				case "DX":
					return SymmetricAlgorithm.DESX;
				case "A1":
					return SymmetricAlgorithm.AES128;
				case "A2":
					return SymmetricAlgorithm.AES192;
				case "A3":
					return SymmetricAlgorithm.AES256;
				default:
					return SymmetricAlgorithm.Unknown;
			}
		}
	}
}
