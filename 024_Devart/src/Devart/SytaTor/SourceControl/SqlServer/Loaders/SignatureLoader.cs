/*
 * Loads module and assembly signatures. Each row becomes a model with two references: an owner
 * reference to the signed object and an encryptor reference to the certificate or asymmetric key
 * that signed it. Also recorded are whether a password protects the key and whether the row is a
 * counter signature. Type codes are translated to object types, and the model is registered only
 * after both references are attached.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class SignatureLoader : ServerObjectLoader
	{
		public SignatureLoader()
			: base("Signature")
		{
		}

		public override string GetQuery(string queryName)
		{
			// COALESCE falls back to the assembly when no sys.objects row matches, and then type
			// becomes 'ASM' and schema_name becomes null. crypto_name comes from whichever of the
			// certificate or asymmetric-key joins matched the thumbprint.
			return "SELECT\r\n  cp.crypt_type,\r\n  COALESCE(o.name, a.name) AS object_name,\r\n  CASE WHEN o.name IS NOT NULL THEN s.name ELSE NULL END AS schema_name,\r\n  COALESCE(o.type, 'ASM') AS type,\r\n  CASE WHEN c.name IS NOT NULL THEN c.name ELSE ask.name END AS crypto_name,\r\n  CASE WHEN (CASE WHEN c.name IS NOT NULL THEN c.pvt_key_encryption_type ELSE ask.pvt_key_encryption_type END) = 'PW' THEN 1 ELSE 0 END AS password_specified\r\nFROM\r\n  sys.crypt_properties AS cp\r\nLEFT JOIN sys.objects AS o\r\n  ON o.object_id = cp.major_id\r\nLEFT OUTER JOIN sys.assemblies a\r\n  ON a.assembly_id = cp.major_id\r\nLEFT JOIN sys.schemas AS s\r\n  ON o.schema_id = s.schema_id\r\nLEFT JOIN sys.asymmetric_keys AS ask\r\n  ON (cp.crypt_type = 'SPVA' OR cp.crypt_type = 'CPVA') AND (ask.thumbprint = cp.thumbprint)\r\nLEFT JOIN sys.certificates AS c\r\n  ON (cp.crypt_type = 'SPVC' OR cp.crypt_type = 'CPVC') AND (c.thumbprint = cp.thumbprint)\r\nORDER BY schema_name, object_name";
		}

		public override void Read(IDataReader dr)
		{
			SqlSignatureModel sqlSignatureModel = new SqlSignatureModel(new ObjectModelName(Context.NameConverter, null), CreateInformation());
			IDbObjectReference ownerReference;
			DbObjectType objectType = GetSignedObjectType(dr.GetString(dr.GetOrdinal("type")));
			string cryptType = dr.GetString(dr.GetOrdinal("crypt_type"));
			DbObjectType cryptoType = GetCryptoObjectType(cryptType);
			// Convert.ToInt32 accepts whatever integer type the CASE expression returns, so 1
			// gives true and 0 gives false.
			bool passwordSpecified = Convert.ToInt32(dr.GetValue(dr.GetOrdinal("password_specified"))) != 0;
			string objectName = dr.GetString(dr.GetOrdinal("object_name"));
			// Assemblies have no schema, which fits the null schema_name in the query, so they get
			// a plain reference.
			if (objectType == DbObjectType.Assembly)
			{
				ownerReference = CreateReference(objectName, objectType, DbObjectReferenceType.Owner);
			} else
			{
				// Any non-assembly type, Unknown included, takes this path and needs a non-null
				// schema_name.
				string schemaName = dr.GetString(dr.GetOrdinal("schema_name"));
				ownerReference = CreateSchemaReference(schemaName, objectName, objectType, DbObjectReferenceType.Owner);
			}
			sqlSignatureModel.AddReference(ownerReference);
			IDbObjectReference cryptoReference = CreateReference(dr.GetString(dr.GetOrdinal("crypto_name")), cryptoType, DbObjectReferenceType.None);
			sqlSignatureModel.AddReference(cryptoReference);
			sqlSignatureModel.Encryptor = cryptoReference;
			sqlSignatureModel.Specification = ((!passwordSpecified) ? CryptoSpec.ByThumbprint : CryptoSpec.ByPassword);
			// crypt_type codes begin with S or C, so for example 'CPVC' gives a counter signature
			// and 'SPVC' gives a normal one.
			sqlSignatureModel.IsCounter = cryptType.StartsWith("C");
			RegisterModel(sqlSignatureModel, null);
		}

		private DbObjectType GetCryptoObjectType(string cryptType)
		{
			// Only the two asymmetric-key codes are tested, and every other code is treated as a
			// certificate.
			if (cryptType == "SPVA" || cryptType == "CPVA")
			{
				return DbObjectType.AsymmetricKey;
			}
			return DbObjectType.Certificate;
		}

		private DbObjectType GetSignedObjectType(string typeCode)
		{
			// Trim and ToUpper make padded codes match, so 'P ' becomes 'P' and selects Procedure.
			switch (typeCode.Trim().ToUpper())
			{
			case "ASM":
				return DbObjectType.Assembly;
			case "FN":
				return DbObjectType.Function;
			case "TF":
				return DbObjectType.TableValuedFunction;
			case "AG":
				return DbObjectType.Aggregate;
			case "P":
				return DbObjectType.Procedure;
			case "U":
				return DbObjectType.Table;
			case "TR":
				return DbObjectType.Trigger;
			default:
				return DbObjectType.Unknown;
			}
		}
	}
}
