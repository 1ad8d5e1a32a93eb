/*
 * Reads role memberships at server level or at database level, as chosen by the constructor flag,
 * and adds one RoleMember reference from the role model to its member for each row. BeforeFetch
 * must run before Read because it loads the role collections that Read searches by name. GetQuery
 * picks one of three queries, and each of them sorts by role name and then by member name. Each
 * collection has its own index field, passed by ref to yV.cK, so the value kept by one lookup
 * carries over to the next row.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace vA
{
  internal class RoleMemberReader : xi
  {
    /// <summary>
    /// When true, only server roles and sys.server_role_members are used. When false, only database
    /// and application roles are used.
    /// </summary>
    private bool isServer;
    private IDescribeModelCollection applicationRoles;
    private IDescribeModelCollection databaseRoles;
    private IDescribeModelCollection serverRoles;
    /// <summary>
    /// Each index is kept between Read calls and belongs to exactly one of the three collections
    /// above.
    /// </summary>
    private int applicationRoleIndex;
    private int databaseRoleIndex;
    private int serverRoleIndex;

    public RoleMemberReader(bool server)
      : base("Role Members")
    {
      this.isServer = server;
    }

    public override void BeforeFetch()
    {
      // Only the collections for the chosen level are loaded and the others stay null. Read
      // touches only the collections for its own level.
      if (this.isServer)
      {
        this.serverRoles = this.Context.GetCollection((IServerReader)this, Devart.SytaTor.DbObjectType.ServerRole);
      }
      else
      {
        this.databaseRoles = this.Context.GetCollection((IServerReader)this, Devart.SytaTor.DbObjectType.DatabaseRole);
        this.applicationRoles = this.Context.GetCollection((IServerReader)this, Devart.SytaTor.DbObjectType.ApplicationRole);
      }
      // Here the collections are set before base.BeforeFetch runs, which is the reverse of the
      // order used in SchemaObjectReader.
      base.BeforeFetch();
    }

    public override string GetQuery(string schemaFilter)
    {
      if (this.isServer)
        return
            @"SELECT
  p.name AS role_name,
  dp.name AS member_name,
  p.type AS role_type,
  dp.type AS member_type
FROM sys.server_role_members AS srm  WITH (NOLOCK)
INNER JOIN sys.server_principals AS p WITH (NOLOCK) ON srm.role_principal_id = p.principal_id
INNER JOIN sys.server_principals AS dp WITH (NOLOCK) ON srm.member_principal_id = dp.principal_id
ORDER BY 
  p.name, 
  dp.name";
      if (this.M5())
        return
            @"SELECT
  p.name AS role_name,
  dp.name AS member_name,
  p.type AS role_type,
  dp.type AS member_type,
  CASE WHEN RTRIM(p.type) = 'A' THEN 1 ELSE 0 END AS is_application
FROM sys.database_role_members AS srm  WITH (NOLOCK)
INNER JOIN sys.database_principals AS p WITH (NOLOCK) ON srm.role_principal_id = p.principal_id
INNER JOIN sys.database_principals AS dp WITH (NOLOCK) ON srm.member_principal_id = dp.principal_id
ORDER BY
  p.name,
  dp.name";
      // When M5() is false, the type codes are built from the flag columns with CASE. A row with
      // isntgroup = 1 becomes 'G', and a row with none of the flags set gives NULL.
      return
          @"SELECT
  su1.name AS role_name
 ,su2.name AS member_name
 ,CASE
    WHEN su1.isntgroup = 1 THEN 'G'
    WHEN su1.isntuser = 1 THEN 'U'
    WHEN su1.issqluser = 1 THEN 'S'
    WHEN su1.issqlrole = 1 THEN 'R'
    WHEN su1.isapprole = 1 THEN 'A'
  END AS role_type
 ,CASE
    WHEN su2.isntgroup = 1 THEN 'G'
    WHEN su2.isntuser = 1 THEN 'U'
    WHEN su2.issqluser = 1 THEN 'S'
    WHEN su2.issqlrole = 1 THEN 'R'
    WHEN su2.isapprole = 1 THEN 'A'
  END AS member_type
 ,su1.isapprole AS is_application
FROM dbo.sysmembers AS m WITH (NOLOCK)
INNER JOIN dbo.sysusers AS su1 WITH (NOLOCK)
  ON su1.uid = m.groupuid
INNER JOIN dbo.sysusers AS su2 WITH (NOLOCK)
  ON su2.uid = m.memberuid
ORDER BY su1.name, su2.name";
    }

    public override void Read(IDataReader reader)
    {
      IDbObjectModel dbObjectModel;
      string name = reader.GetString(reader.GetOrdinal("role_name"));
      // The server query has no is_application column, so isServer has to be tested before that
      // column is read.
      if (this.isServer)
        dbObjectModel = yV.cK(this.serverRoles, name, ref this.serverRoleIndex);
      else if (reader.GetInt32(reader.GetOrdinal("is_application")) != 0)
        dbObjectModel = yV.cK(this.applicationRoles, name, ref this.applicationRoleIndex);
      else
        dbObjectModel = yV.cK(this.databaseRoles, name, ref this.databaseRoleIndex);
      // Each row adds a single reference, so a role with three members receives three RoleMember
      // references over three Read calls.
      dbObjectModel.AddReference(Dj(reader.GetString(reader.GetOrdinal("member_name")), xi.D0(reader.GetString(reader.GetOrdinal("member_type"))), "RoleMember"));
    }
  }
}
