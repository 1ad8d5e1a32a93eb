/*
 * Reads database roles and application roles from a single result set and builds a separate model
 * type for each. The query depends on o366(): when it is false, rows come from dbo.sysusers, with
 * default_schema_name always NULL and is_fixed_role always 0; otherwise they come from
 * sys.database_principals limited to types 'R' and 'A'. Read uses the is_application column to
 * choose the model, sets the default schema or the owner, and then marks system roles.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace f36l
{
  internal class RolesFetchQuery : LdCN
  {
    public RolesFetchQuery()
      : base("Roles")
    {
    }

    public override string GetQuery(string serverVersion)
    {
      if (!this.o366())
      {
        // An inner join on altuid drops any role with no matching owner row, while the catalog
        // query below uses a left join and keeps such roles with a NULL owner name.
        return "SELECT\r\n  rl.name AS name,\r\n  NULL AS default_schema_name,\r\n  CAST(0 AS bit) AS is_fixed_role,\r\n  ou.name AS principal_name,\r\n  rl.isapprole AS is_application\r\nFROM dbo.sysusers AS rl\r\n  INNER JOIN dbo.sysusers ou ON ou.uid = rl.altuid\r\nWHERE rl.issqlrole = 1 OR rl.isapprole = 1\r\nORDER BY rl.name";
      }
      return "SELECT\r\n  p.name AS name,\r\n  p.default_schema_name AS default_schema_name,\r\n  p.is_fixed_role,\r\n  owners.name AS principal_name,\r\n  CASE WHEN RTRIM(p.type) = 'A' THEN 1 ELSE 0 END AS is_application\r\nFROM sys.database_principals p\r\n  LEFT JOIN sys.database_principals AS owners ON p.owning_principal_id = owners.principal_id\r\nWHERE RTRIM(p.type) in ('R', 'A')\r\nORDER BY p.name";
    }

    public override void Read(IDataReader reader)
    {
      bool isApplication = reader.GetInt32(reader.GetOrdinal("is_application")) != 0;
      ObjectModelName modelName = new ObjectModelName(this.Context.NameConverter, (IServerInformation) null);
      // Application roles get a default schema and no owner; database roles get an owner and no
      // default schema.
      if (isApplication)
      {
        SqlApplicationRoleModel roleModel = new SqlApplicationRoleModel(modelName, this.F36T());
        this.I36i(roleModel, e364.U36r<string>(reader, "default_schema_name", string.Empty));
        this.Read((IDbObjectModel) roleModel, reader);
        ((DbObjectModel) roleModel).IsSystem = reader.GetBoolean(reader.GetOrdinal("is_fixed_role"));
      }
      else
      {
        // A database role counts as system when it is a fixed role or is named "public"; in the
        // sysusers query is_fixed_role is always 0, so there the name test alone decides.
        SqlDatabaseRoleModel roleModel = new SqlDatabaseRoleModel(modelName, this.F36T());
        this.SetOwner(roleModel, e364.U36r<string>(reader, "principal_name", null));
        this.Read((IDbObjectModel) roleModel, reader);
        ((DbObjectModel) roleModel).IsSystem = reader.GetBoolean(reader.GetOrdinal("is_fixed_role")) || string.Equals(((DbObjectModel) roleModel).Name, "public");
      }
    }

    /// <summary>
    /// A null or empty owner name, as produced by the left join when no owner exists, leaves Owner
    /// unset and creates no reference.
    /// </summary>
    private void SetOwner(SqlDatabaseRoleModel role, string name)
    {
      if (!string.IsNullOrEmpty(name))
      {
        role.Owner = this.U36m(name, DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole, DbObjectReferenceType.None);
      }
    }
  }
}
