/*
 * Reads code and assembly signatures from sys.crypt_properties into SqlSignatureModel objects.
 * Each row becomes one model with a reference to the signed object and a reference to the signing
 * certificate or asymmetric key. It also gets one CryptoSpecItem saying whether that signer's
 * private key is password-protected. The crypt_type code decides both the signer type and the
 * counter-signature flag.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Documenter.SqlServer.Readers
{
    internal class SignatureReader : ServerObjectReader
    {
        public SignatureReader()
            : base("Signatures")
        {
        }

        public override string GetQuery(string user)
        {
            // Rows whose major_id matches no object fall back to an assembly: object_name comes
            // from sys.assemblies, schema_name stays NULL and type becomes 'ASM'. The two signer
            // joins have disjoint crypt_type conditions, so at most one of them feeds crypto_name.
            string query = @"SELECT
  cp.crypt_type,
  COALESCE(o.name, a.name) AS object_name,
  CASE WHEN o.name IS NOT NULL THEN s.name ELSE NULL END AS schema_name,
  COALESCE(o.type, 'ASM') AS type,
  CASE WHEN c.name IS NOT NULL THEN c.name ELSE ask.name END AS crypto_name,
  CASE WHEN (CASE WHEN c.name IS NOT NULL THEN c.pvt_key_encryption_type ELSE ask.pvt_key_encryption_type END) = 'PW' THEN 1 ELSE 0 END AS password_specified
FROM
  sys.crypt_properties AS cp WITH(NOLOCK)
LEFT JOIN sys.objects AS o WITH(NOLOCK)
  ON o.object_id = cp.major_id
LEFT OUTER JOIN sys.assemblies a WITH (NOLOCK)
  ON a.assembly_id = cp.major_id
LEFT JOIN sys.schemas AS s WITH(NOLOCK)
  ON o.schema_id = s.schema_id
LEFT JOIN sys.asymmetric_keys AS ask WITH(NOLOCK)
  ON (cp.crypt_type = 'SPVA' OR cp.crypt_type = 'CPVA') AND (ask.thumbprint = cp.thumbprint)
LEFT JOIN sys.certificates AS c WITH(NOLOCK)
  ON (cp.crypt_type = 'SPVC' OR cp.crypt_type = 'CPVC') AND (c.thumbprint = cp.thumbprint)
ORDER BY schema_name, object_name";
                            return query;
        }

        public override void Read(IDataReader reader)
        {
            var model = new SqlSignatureModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), CreateSource());
            // Object type codes such as 'P' come back padded to two characters, which
            // GetDbObjectType trims; types outside its list become Unknown and take the
            // schema-object path below.
            var parentType = GetDbObjectType(reader.GetString(reader.GetOrdinal("type")));
            string cryptType = reader.GetString(reader.GetOrdinal("crypt_type"));
            var encryptType = GetEncryptType(cryptType);
            // The query yields 1 only when the signer's private key is encrypted by password
            // ('PW'); this becomes ByPassword, otherwise ByDefBehavior.
            bool specification = reader.GetInt32(reader.GetOrdinal("password_specified")) != 0;
            string parentName = reader.GetString(reader.GetOrdinal("object_name"));
            IDbObjectReference parent;
            // Only assemblies are referenced by name alone; every other parent needs its schema,
            // which the query supplies only when the object join matched.
            if (parentType == DbObjectType.Assembly)
            {
                parent = CreateReference(parentName, parentType, "Parent");
            }
            else
            {
                string parentSchemaName = reader.GetString(reader.GetOrdinal("schema_name"));
                parent = CreateDbSchemaObjectReference(parentSchemaName, parentName, parentType, "Parent");
            }
            model.AddReference(parent);
            var encryptor = CreateReference(
                    reader.GetString(reader.GetOrdinal("crypto_name")),
                    encryptType
                );
            model.AddReference(encryptor);
            model.CryptoList.Add(
                new CryptoSpecItem
                {
                    Encryptor = encryptor,
                    Specification = specification ? CryptoSpec.ByPassword : CryptoSpec.ByDefBehavior
                });
            // Counter-signature codes begin with 'C': for example CPVC gives IsCounter true with a
            // Certificate signer, while SPVA gives false with an AsymmetricKey signer.
            model.IsCounter = cryptType.StartsWith("C");
            FillBaseProperty(model);
        }

        /// <summary>
        /// Only SPVA and CPVA map to AsymmetricKey; every other code is treated as Certificate.
        /// </summary>
        private DbObjectType GetEncryptType(string cryptType)
        {
            if (cryptType == "SPVA" || cryptType == "CPVA")
            {
                return DbObjectType.AsymmetricKey;
            }
            return DbObjectType.Certificate;
        }

        private DbObjectType GetDbObjectType(string typeName)
        {
            // Matching is on the trimmed, upper-cased code, so 'p ' and 'P' both give Procedure.
            string typeNameUpper = typeName.Trim().ToUpper();
            switch (typeNameUpper)
            {
                case "FN":
                    return DbObjectType.Function;
                case "TR":
                    return DbObjectType.Trigger;
                case "P":
                    return DbObjectType.Procedure;
                case "U":
                    return DbObjectType.Table;
                case "AG":
                    return DbObjectType.Aggregate;
                case "TF":
                    return DbObjectType.TableValuedFunction;
                case "ASM":
                    return DbObjectType.Assembly;
                default:
                    return DbObjectType.Unknown;
            }
        }
    }
}
