/*
 * Records how each symmetric key is encrypted, on models the key loader already created. Each
 * key_encryptions row either adds a reference to the encrypting asymmetric key, certificate or
 * symmetric key, adds a password entry, or sets the master-key flag. Other crypt types are
 * ignored.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class SymmetricKeyMechanismLoader : ServerObjectLoader
	{
		private IDescribeModelCollection symmetricKeyModels;

		/// <summary>
		/// Passed by ref to FindModel, so the search position carries over between rows. Rows are
		/// ordered by key name.
		/// </summary>
		private int symmetricKeyIndex;

		public SymmetricKeyMechanismLoader()
			: base("SymmetricKeyMechanism")
		{
		}

		public override string GetQuery(string queryName)
		{
			if (IsSql2005OrLater())
			{
				// Each LEFT JOIN matches only for its own crypt_type, so COALESCE picks the one
				// name that applies. It stays null for password and master-key rows.
				return "SELECT\r\n  sk.name,\r\n  ke.crypt_type,\r\n  COALESCE(ak.name, c.name, sk1.name) AS crypt_name,\r\n  ke.crypt_property\r\nFROM\r\n  sys.symmetric_keys AS sk\r\nINNER JOIN sys.key_encryptions ke ON ke.key_id = sk.symmetric_key_id\r\nLEFT JOIN sys.asymmetric_keys ak ON ke.thumbprint = ak.thumbprint AND ke.crypt_type = 'EPUA'\r\nLEFT JOIN sys.certificates c ON ke.thumbprint = c.thumbprint AND ke.crypt_type = 'EPUC'\r\nLEFT JOIN sys.symmetric_keys sk1 ON ke.thumbprint = CONVERT(varbinary(32), sk1.key_guid) AND ke.crypt_type = 'ESKS'\r\nORDER BY sk.name";
			}
			throw new NotSupportedException();
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			symmetricKeyModels = Context.GetCollection(this, DbObjectType.SymmetricKey);
		}

		public override void Read(IDataReader dr)
		{
			// A key can have several encryption rows, and each row finds the same model again.
			SqlSymmetricKeyModel sqlSymmetricKeyModel = LoaderHelper.FindModel(symmetricKeyModels, dr.GetString(dr.GetOrdinal("name")), ref symmetricKeyIndex) as SqlSymmetricKeyModel;
			string cryptType = dr.GetString(dr.GetOrdinal("crypt_type"));
			DbObjectType dbObjectType;
			switch (cryptType)
			{
			case "EPUA":
				dbObjectType = DbObjectType.AsymmetricKey;
				break;
			case "EPUC":
				dbObjectType = DbObjectType.Certificate;
				break;
			case "ESKS":
				dbObjectType = DbObjectType.SymmetricKey;
				break;
			case "ESKP":
				// The raw crypt_property bytes are stored as BitConverter hex text, for example
				// bytes 1 and 171 become '01-AB'.
				sqlSymmetricKeyModel.Passwords.Add(BitConverter.ToString((byte[])dr.GetValue(dr.GetOrdinal("crypt_property"))));
				return;
			case "ESKM":
				// These cases return at once because they need no named encryptor reference.
				sqlSymmetricKeyModel.IsEncryptedByMasterKey = true;
				return;
			default:
				return;
			}
			// A null name, where no encryptor matched the thumbprint, adds no reference.
			string cryptName = dr.IsDBNull(dr.GetOrdinal("crypt_name")) ? null : dr.GetString(dr.GetOrdinal("crypt_name"));
			if (cryptName != null)
			{
				sqlSymmetricKeyModel.AddReference(CreateReference(cryptName, dbObjectType, DbObjectReferenceType.None));
			}
		}
	}
}
