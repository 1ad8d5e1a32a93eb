/*
 * Builds a user model for each database principal row and registers it by name. GetQuery chooses
 * among four queries: it tests the 2016/Azure check first, then 2014, then 2005, and otherwise
 * falls back to sysusers. Every query returns name and is_windows_user, but the login, language
 * and authentication columns appear only in some of them. Read repeats the same checks, so it asks
 * only for columns that the chosen query produced.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer.DbObjects
{
  internal class SqlUserLoader : DatabaseObjectsLoaderBase
  {
    public SqlUserLoader()
      : base("Users")
    {
    }

    public override string GetQuery(string dbserver)
    {
      if (IsSql2016AzureCompatible())
      {
        // This variant returns no login_name column, so Read skips that column under the same
        // check.
        return @"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    null AS certificate_name,
    null AS asym_key_name,
    dp.default_schema_name AS default_schema
FROM sys.database_principals AS dp
WHERE dp.type IN ('U', 'S', 'G', 'C', 'K')";
      }
      else if (IsSql2014Compatible())
      {
        // Only this branch adds the default_language and authentication_type columns.
        return @"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(dp.sid) AS login_name,
    cert.name AS certificate_name,
    ak.name AS asym_key_name,
    dp.authentication_type AS authentication_type,
    dp.default_schema_name AS default_schema,
    dp.default_language_name AS default_language
FROM sys.database_principals AS dp
LEFT JOIN sys.certificates AS cert  ON cert.sid = dp.sid
LEFT JOIN sys.asymmetric_keys AS ak  ON ak.sid = dp.sid
WHERE dp.type IN ('U', 'S', 'G', 'C', 'K')";
      }
      else if (IsSql2005Compatible())
      {
        return @"SELECT
    dp.name AS name,
    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(dp.sid) AS login_name,
    cert.name AS certificate_name,
    ak.name AS asym_key_name,
    dp.default_schema_name AS default_schema
FROM sys.database_principals AS dp
LEFT JOIN sys.certificates AS cert  ON cert.sid = dp.sid
LEFT JOIN sys.asymmetric_keys AS ak  ON ak.sid = dp.sid
WHERE dp.type IN ('U', 'S', 'G', 'C', 'K')";
      }
      else
      {
        return @"SELECT
    name,
    CASE WHEN isntuser = 1 OR isntgroup = 1 THEN 1 ELSE 0 END AS is_windows_user,
    suser_sname(sid) AS login_name,
    NULL AS certificate_name,
    NULL AS asym_key_name,
    NULL AS default_schema
FROM dbo.sysusers
WHERE issqlrole = 0 AND isapprole = 0";
      }
    }

    public override void Read(IDataReader reader)
    {
      var user = new SqlUserModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation)null), GetParentModel());
      user.Name = reader.GetString(reader.GetOrdinal("name"));
      // is_windows_user comes back as an int from a CASE expression, 1 for Windows users or
      // groups, so any nonzero value means true.
      user.IsWindowUser = reader.GetInt32(reader.GetOrdinal("is_windows_user")) != 0;

      if (!IsSql2016AzureCompatible())
        user.LoginName = DataReaderHelper.GetValue<string>(reader, "login_name", string.Empty);

      user.CertificateName = DataReaderHelper.GetValue<string>(reader, "certificate_name", string.Empty);
      user.AsymmetricKey = DataReaderHelper.GetValue<string>(reader, "asym_key_name", string.Empty);

      // This condition matches exactly the 2014 branch of GetQuery, the only query that returns
      // these two columns.
      if (IsSql2014Compatible() && !IsSql2016AzureCompatible())
      {
        user.DefaultLanguage = DataReaderHelper.GetValue<string>(reader, "default_language", string.Empty);
        // The column is read as an int and narrowed to a byte before the enum conversion.
        user.AuthentificationType = (AuthentificationType)(byte)reader.GetInt32(reader.GetOrdinal("authentication_type"));
      }

      SetDefaultSchema(user, DataReaderHelper.GetValue<string>(reader, "default_schema", string.Empty));
      // The model is registered only after every property, including the default schema, has been
      // set.
      this.AddObjectByName(user, null);
    }
  }
}
