/*
 * Adds encryption details to symmetric key models already held in the context collection, on SQL
 * Server 2005 or later. The query returns one row per encryption of a key, so a key protected by a
 * certificate and a password yields two rows. Each row either references the encrypting asymmetric
 * key, certificate or symmetric key, adds a password entry, or sets the master-key flag.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace Documenter.SqlServer.Readers
{
    internal class SymmetricKeyMechanismReader : ServerObjectReader
    {
        private IDescribeModelCollection keys;
        /// <summary>
        /// Lookup position for Find1, kept between rows; the query orders by key name to match.
        /// </summary>
        private int keyIndex;

        public SymmetricKeyMechanismReader() : base("Symmetric Key Mechanism")
        {
        }

        public override string GetQuery(string user)
        {
            if (IsServer2005OrHigher())
            {
                return @"SELECT
  sk.name,
  ke.crypt_type,
  COALESCE(ak.name, c.name, sk1.name) AS crypt_name,
  ke.crypt_property
FROM
  sys.symmetric_keys AS sk WITH(NOLOCK)
INNER JOIN sys.key_encryptions ke WITH(NOLOCK) ON ke.key_id = sk.symmetric_key_id
LEFT JOIN sys.asymmetric_keys ak WITH(NOLOCK) ON ke.thumbprint = ak.thumbprint AND ke.crypt_type = 'EPUA'
LEFT JOIN sys.certificates c WITH(NOLOCK) ON ke.thumbprint = c.thumbprint AND ke.crypt_type = 'EPUC'
LEFT JOIN sys.symmetric_keys sk1 WITH(NOLOCK) ON ke.thumbprint = sk1.key_guid AND ke.crypt_type = 'ESKS'
ORDER BY sk.name";
            }
            else
            {
                throw new System.NotSupportedException();
            }
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            keys = Context.GetCollection(this, DbObjectType.SymmetricKey);
        }

        public override void Read(IDataReader reader)
        {
            var model = keys.Find1(reader.GetString(reader.GetOrdinal("name")), ref keyIndex) as SqlSymmetricKeyModel;
            string cryptType = reader.GetString(reader.GetOrdinal("crypt_type"));
            DbObjectType cryptObjectType;
            // EPUA, EPUC and ESKS fall through to reference creation below; ESKP, ESKM and any
            // unlisted code return early, so they never add a reference.
            switch (cryptType)
            {
                case "EPUA":
                    cryptObjectType = DbObjectType.AsymmetricKey;
                    break;
                case "EPUC":
                    cryptObjectType = DbObjectType.Certificate;
                    break;
                case "ESKS":
                    cryptObjectType = DbObjectType.SymmetricKey;
                    break;
                case "ESKP":
                    // For password rows, crypt_property holds the bytes that go, as hex text, into Passwords.
                    // No reference is created.
                    model.Passwords.Add(System.BitConverter.ToString((byte[])reader.GetValue(reader.GetOrdinal("crypt_property"))));
                    return;
                case "ESKM":
                    model.IsEncryptedByMasterKey = true;
                    return;
                default:
                    return;
            }
            // crypt_name is NULL when the crypt_type-limited join found no matching encryptor, and
            // then no reference is added.
            string cryptName = reader.IsDBNull(reader.GetOrdinal("crypt_name")) ? null : reader.GetString(reader.GetOrdinal("crypt_name"));
            if (cryptName != null)
            {
                model.AddReference(CreateReference(cryptName, cryptObjectType));
            }
        }
    }
}
