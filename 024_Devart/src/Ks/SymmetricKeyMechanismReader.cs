/*
 * Adds encryption details to symmetric key models already in the context. Each row is one
 * encryption of one key, and Read records it on the key found by name through VfO.ufS. Requires
 * Is2005OrGreater().
 */
using Devart;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using System;
using System.Data;

namespace Ks
{
	internal class SymmetricKeyMechanismReader : ObjectReaderBase
	{
		private IDescribeModelCollection symmetricKeys;

		private int symmetricKeyPosition;

		public SymmetricKeyMechanismReader() : base("SymmetricKeyMechanism")
		{
		}

		public override string GetQuery(string schemaName)
		{
			if (!this.Is2005OrGreater())
			{
				throw new NotSupportedException();
			}
			// COALESCE takes the name from whichever of the three joins matched, each join being
			// limited to its own crypt_type. Ordering by sk.name keeps all rows of one key
			// together.
			return "SELECT\r\n  sk.name,\r\n  ke.crypt_type,\r\n  COALESCE(ak.name, c.name, sk1.name) AS crypt_name,\r\n  ke.crypt_property\r\nFROM\r\n  sys.symmetric_keys AS sk WITH(NOLOCK)\r\nINNER JOIN sys.key_encryptions ke WITH(NOLOCK) ON ke.key_id = sk.symmetric_key_id\r\nLEFT JOIN sys.asymmetric_keys ak WITH(NOLOCK) ON ke.thumbprint = ak.thumbprint AND ke.crypt_type = 'EPUA'\r\nLEFT JOIN sys.certificates c WITH(NOLOCK) ON ke.thumbprint = c.thumbprint AND ke.crypt_type = 'EPUC'\r\nLEFT JOIN sys.symmetric_keys sk1 WITH(NOLOCK) ON ke.thumbprint = sk1.key_guid AND ke.crypt_type = 'ESKS'\r\nORDER BY sk.name";
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			this.symmetricKeys = base.Context.GetCollection((IServerReader)this, DbObjectType.SymmetricKey);
		}

		public override void Read(IDataReader d)
		{
			SqlSymmetricKeyModel modelByName = VfO.ufS(this.symmetricKeys, d.GetString(d.GetOrdinal("name")), ref this.symmetricKeyPosition) as SqlSymmetricKeyModel;
			DbObjectType dbObjectType;
			// The three key-based codes only choose the reference type and go on to the crypt_name
			// step. Password and master-key rows update the model and return, and any other code
			// is ignored.
			switch (d.GetString(d.GetOrdinal("crypt_type")))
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
				// Password encryption keeps the crypt_property bytes, as hex text, in the key's Passwords list.
				case "ESKP":
					// BitConverter.ToString writes the bytes 0x01, 0xAB as "01-AB".
					modelByName.Passwords.Add(BitConverter.ToString((byte[])d.GetValue(d.GetOrdinal("crypt_property"))));
					return;
				case "ESKM":
					modelByName.IsEncryptedByMasterKey = true;
					return;
				default:
					return;
			}
			// A null crypt_name, for example when no join matched, adds no reference.
			string str = d.IsDBNull(d.GetOrdinal("crypt_name")) ? null : d.GetString(d.GetOrdinal("crypt_name"));
			if (str != null)
			{
				((DbObjectModel)modelByName).AddReference(this.CreateReferenceAt(str, dbObjectType, null));
			}
		}
	}
}
