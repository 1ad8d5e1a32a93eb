/*
 * Reads database roles and application roles from a single query and builds a different model type
 * for each row, chosen by is_application. M5() decides whether the rows come from
 * sys.database_principals or from dbo.sysusers, and both queries return the same column names.
 * Application roles get a default schema. Database roles get an owner reference and count as
 * system roles when they are fixed roles or are named public.
 */
using System;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class RoleReader : DAs
  {
    public RoleReader()
      : base("Roles")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      // The legacy query supplies a constant is_fixed_role column, since Read always reads it.
      if (!this.M5())
        return
            @"SELECT
  rl.name AS name,
  NULL AS default_schema_name,
  CAST(0 AS bit) AS is_fixed_role,
  ou.name AS principal_name,
  rl.isapprole AS is_application
FROM dbo.sysusers AS rl WITH (NOLOCK)
  INNER JOIN dbo.sysusers ou WITH (NOLOCK) ON ou.uid = rl.altuid
WHERE rl.issqlrole = 1 OR rl.isapprole = 1
ORDER BY rl.name";
      else
        return
            @"SELECT
  p.name AS name,
  p.default_schema_name AS default_schema_name,
  p.is_fixed_role,
  owners.name AS principal_name,
  CASE WHEN RTRIM(p.type) = 'A' THEN 1 ELSE 0 END AS is_application
FROM sys.database_principals p WITH(NOLOCK)
  LEFT JOIN sys.database_principals AS owners WITH(NOLOCK) ON p.owning_principal_id = owners.principal_id
WHERE RTRIM(p.type) in ('R', 'A')
ORDER BY p.name";
    }

    public override void Read(IDataReader reader)
    {
      // Both queries give is_application as an integer, where 1 means an application role.
      bool propertyValue = reader.GetInt32(reader.GetOrdinal("is_application")) != 0;
      var om = new ObjectModelName(Context.NameConverter,null);
      if (propertyValue)
      {
        var applicationRoleModel = new SqlApplicationRoleModel(om, V9());
        // A NULL default schema becomes an empty string, so every application role read through
        // the dbo.sysusers query gets an empty string.
        NC(applicationRoleModel, yV.bW(reader, "default_schema_name", string.Empty));
        Read(applicationRoleModel, reader);
        // IsSystem is set only after the base Read has filled the model.
        applicationRoleModel.IsSystem = reader.GetBoolean(reader.GetOrdinal("is_fixed_role"));
      }
      else
      {
        SqlDatabaseRoleModel databaseRoleModel = new SqlDatabaseRoleModel(om, V9());
        this.SetOwner(databaseRoleModel, yV.bW<string>(reader, "principal_name", null));
        Read(databaseRoleModel, reader);
        // The public role is marked as system even when is_fixed_role is 0, and the dbo.sysusers
        // query always returns 0 for that column.
        databaseRoleModel.IsSystem = reader.GetBoolean(reader.GetOrdinal("is_fixed_role")) || string.Equals(databaseRoleModel.Name, "public");
      }
    }
    /// <summary>
    /// A null or empty owner leaves Owner unset. The reference accepts a user, a database role or
    /// an application role as the owner.
    /// </summary>
    private void SetOwner(SqlDatabaseRoleModel model, string ownerName)      {
      if (!string.IsNullOrEmpty(ownerName))
        model.Owner = Dj(ownerName, Devart.SytaTor.DbObjectType.User | Devart.SytaTor.DbObjectType.DatabaseRole | Devart.SytaTor.DbObjectType.ApplicationRole, null);
    }
  }
}
