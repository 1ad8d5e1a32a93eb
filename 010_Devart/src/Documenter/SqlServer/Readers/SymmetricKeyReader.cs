/*
 * Reads symmetric keys from sys.symmetric_keys into SqlSymmetricKeyModel objects on SQL Server
 * 2005 or later and rejects older servers. Each row sets the algorithm and four entries in the
 * model's property bag. The inherited Read then fills the name, database parent and owner. Finally
 * the system flag is derived from the name.
 */
using System;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;

namespace Documenter.SqlServer.Readers
{
    internal class SymmetricKeyReader : OwnedDatabaseObjectReader
    {
        /// <summary>
        /// Property-bag ids used with SetProperty below for key length, key GUID, creation date and
        /// modification date.
        /// </summary>
        private const byte KeyLengthPropertyId = 135;
        private const byte KeyGuidPropertyId = 136;
        private const byte DateCreatedPropertyId = 137;
        private const byte DateModifiedPropertyId = 138;

        public SymmetricKeyReader()
            : base("Symmetric Keys")
        {

        }

        public override string GetQuery(string user)
        {
            if (IsServer2005OrHigher())
            {
                return @"SELECT
  sk.name,
  p.name AS owner,
  sk.key_algorithm,
  sk.key_length,
  sk.key_guid,
  sk.create_date,
  sk.modify_date
FROM
  sys.symmetric_keys AS sk WITH(NOLOCK)
LEFT JOIN sys.database_principals AS p WITH(NOLOCK)
  ON p.principal_id = sk.principal_id
ORDER BY sk.name";
            }

            throw new NotSupportedException();
        }

        public override void Read(IDataReader reader)
        {
            var model = new SqlSymmetricKeyModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), CreateSource());
            model.Algorithm = GetSymmetricAlgorithm(reader.GetString(reader.GetOrdinal("key_algorithm")));
            // Key length is stored as its decimal text, while the GUID and both dates are passed
            // to SetProperty unconverted.
            model.Properties.SetProperty(KeyLengthPropertyId, reader.GetInt32(reader.GetOrdinal("key_length")).ToString());
            model.Properties.SetProperty(KeyGuidPropertyId, reader.GetGuid(reader.GetOrdinal("key_guid")));
            model.Properties.SetProperty(DateCreatedPropertyId, reader.GetDateTime(reader.GetOrdinal("create_date")));
            model.Properties.SetProperty(DateModifiedPropertyId, reader.GetDateTime(reader.GetOrdinal("modify_date")));
            Read(model, reader);
            // Must follow Read, which sets model.Name; only a key named exactly
            // ##MS_DatabaseMasterKey## is marked as system, using an ordinal, case-sensitive
            // comparison.
            model.IsSystem = string.Equals(model.Name, "##MS_DatabaseMasterKey##");
        }

        /// <summary>
        /// Codes are trimmed and upper-cased before matching, so 'a3 ' gives Aes256; an unlisted
        /// code gives Unknown rather than an error.
        /// </summary>
        private SymmetricAlgorithm GetSymmetricAlgorithm(string algorithmName)
        {
            var algorithmNameUpper = algorithmName.Trim().ToUpper();
            switch (algorithmNameUpper)
            {
                case "A1":
                    return SymmetricAlgorithm.Aes128;
                case "A2":
                    return SymmetricAlgorithm.Aes192;
                case "A3":
                    return SymmetricAlgorithm.Aes256;
                case "D":
                    return SymmetricAlgorithm.Des;
                case "D3":
                    return SymmetricAlgorithm.TrippleDes;
                case "DT":
                    return SymmetricAlgorithm.TrippleDesThreekey;
                case "DX":
                    return SymmetricAlgorithm.DesX;
                case "R2":
                    return SymmetricAlgorithm.Rc2;
                case "R4":
                    return SymmetricAlgorithm.Rc4;
                case "RX":
                    return SymmetricAlgorithm.Rc4_128;
                default:
                    return SymmetricAlgorithm.Unknown;
            }
        }
    }
}
