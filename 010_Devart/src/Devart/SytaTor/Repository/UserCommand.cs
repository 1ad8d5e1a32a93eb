/*
 * Lists database users and builds a SqlUserModel for each, using one of four query shapes. The
 * shape is chosen by Azure SQL Data Warehouse detection and then by server version. Read must make
 * the same checks as GetQuery, because login_name, default_language and authentication_type exist
 * only in some shapes. Each model gets its default schema set and is then added to the object
 * collection.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor;
namespace Devart.SytaTor.Repository
{
  internal class UserCommand : UserSimpleCommand
  {
    public UserCommand()
: base("Users")    {
    }
    public override string GetQuery(string serverVersion)
    {
      // The Data Warehouse check comes first, so such a server gets this shape even when it also
      // passes the version checks. This shape has no login, certificate or key columns.
      if (this.IsAzureSqlDw())
        return "SELECT\r\n    dp.name AS name,\r\n    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,\r\n    null AS certificate_name,\r\n    null AS asym_key_name,\r\n    dp.default_schema_name AS default_schema\r\nFROM sys.database_principals AS dp WITH (NOLOCK)\r\nWHERE dp.type IN ('U', 'S', 'G', 'C', 'K')";
      // From 2012 on, authentication_type and default_language are added. Principal types U and G
      // count as Windows users.
      if (this.IsSqlServer2012OrLater())
        return "SELECT\r\n    dp.name AS name,\r\n    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,\r\n    suser_sname(dp.sid) AS login_name,\r\n    cert.name AS certificate_name,\r\n    ak.name AS asym_key_name,\r\n    dp.authentication_type AS authentication_type,\r\n    dp.default_schema_name AS default_schema,\r\n    dp.default_language_name AS default_language\r\nFROM sys.database_principals AS dp WITH (NOLOCK)\r\nLEFT JOIN sys.certificates AS cert  WITH (NOLOCK) ON cert.sid = dp.sid\r\nLEFT JOIN sys.asymmetric_keys AS ak  WITH (NOLOCK) ON ak.sid = dp.sid\r\nWHERE dp.type IN ('U', 'S', 'G', 'C', 'K')";
      if (this.IsSqlServer2005OrLater())
        return "SELECT\r\n    dp.name AS name,\r\n    CASE WHEN dp.type IN ('U', 'G') THEN 1 ELSE 0 END AS is_windows_user,\r\n    suser_sname(dp.sid) AS login_name,\r\n    cert.name AS certificate_name,\r\n    ak.name AS asym_key_name,\r\n    dp.default_schema_name AS default_schema\r\nFROM sys.database_principals AS dp WITH (NOLOCK)\r\nLEFT JOIN sys.certificates AS cert  WITH (NOLOCK) ON cert.sid = dp.sid\r\nLEFT JOIN sys.asymmetric_keys AS ak  WITH (NOLOCK) ON ak.sid = dp.sid\r\nWHERE dp.type IN ('U', 'S', 'G', 'C', 'K')";
      // Before 2005, users come from sysusers, with SQL roles and application roles filtered out.
      // Schema, certificate and key columns are null here.
      return "SELECT\r\n    name,\r\n    CASE WHEN isntuser = 1 OR isntgroup = 1 THEN 1 ELSE 0 END AS is_windows_user,\r\n    suser_sname(sid) AS login_name,\r\n    NULL AS certificate_name,\r\n    NULL AS asym_key_name,\r\n    NULL AS default_schema\r\nFROM dbo.sysusers WITH (NOLOCK)\r\nWHERE issqlrole = 0 AND isapprole = 0";
    }

    public override void Read(
    IDataReader reader)
    {
      SqlUserModel dbModel = new SqlUserModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation) null), this.GetSyncMode());
      dbModel.Name = reader.GetString(reader.GetOrdinal("name"));
      dbModel.IsWindowUser = reader.GetBoolean(reader.GetOrdinal("is_windows_user"));
      // Data Warehouse rows have no login_name column, so it is not read for them.
      if (!this.IsAzureSqlDw())
      {
        dbModel.LoginName = SqlConverterV2.GetSafeValue<string>(reader, "login_name", (string) null);
        // On a Linux server, a login name consisting of a single backslash is stored as an empty
        // string.
        if (dbModel.LoginName == "\\" && (bool) this.Context.ServerInfo.GetProperty("IsOnLinux"))
          dbModel.LoginName = string.Empty;
      }
      dbModel.CertificateName = SqlConverterV2.GetSafeValue<string>(reader, "certificate_name", (string) null);
      dbModel.AsymmetricKey = SqlConverterV2.GetSafeValue<string>(reader, "asym_key_name", (string) null);
      // These columns exist only in the 2012+ query. The Data Warehouse shape lacks them even on
      // newer servers.
      if (this.IsSqlServer2012OrLater() && !this.IsAzureSqlDw())
      {
        dbModel.DefaultLanguage = SqlConverterV2.GetSafeValue<string>(reader, "default_language", (string) null);
        // The integer from authentication_type is cast directly to the AuthentificationType enum.
        dbModel.AuthentificationType = (AuthentificationType) reader.GetInt32(reader.GetOrdinal("authentication_type"));
      }
      // A null default_schema, as every pre-2005 row has, is passed to SetDefaultSchema as null.
      this.SetDefaultSchema(dbModel, SqlConverterV2.GetSafeValue<string>(reader, "default_schema", (string) null));
      this.AddObjectModel(dbModel, null);
    }
  }

}
