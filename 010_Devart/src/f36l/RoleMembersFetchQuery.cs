/*
 * Loads role membership for either server-level roles or database and application roles, depending
 * on the constructor flag, and attaches each member to its role as a Member reference. BeforeFetch
 * loads the role collections that Read later searches, so it must run before any row is read.
 * GetQuery picks one of three SQL texts: server role members, the sys.database_role_members
 * catalog query when o366() is true, or the older dbo.sysmembers/dbo.sysusers query otherwise.
 * Every query returns rows ordered by role name and then member name, with the same role_name,
 * member_name and member_type columns, so Read handles all three alike.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace f36l
{
  internal class RoleMembersFetchQuery : U36I
  {
    /// <summary>
    /// Set once in the constructor and never changed; it decides which collections BeforeFetch
    /// loads, which query GetQuery returns and which collection Read searches.
    /// </summary>
    private bool serverRoles;
    private IDescribeModelCollection applicationRoleCollection;
    private IDescribeModelCollection databaseRoleCollection;
    private IDescribeModelCollection serverRoleCollection;
    /// <summary>
    /// Each collection has its own index, passed by ref to e364.F369 on every row, so a lookup in
    /// one collection does not move the position kept for another.
    /// </summary>
    private int applicationRoleIndex;
    private int databaseRoleIndex;
    private int serverRoleIndex;

    public RoleMembersFetchQuery(bool serverRoles)
      : base("Role Members")
    {
      this.serverRoles = serverRoles;
    }

    /// <summary>
    /// Only the collections for the chosen mode are loaded; the other fields stay null, and Read
    /// never touches them because it branches on the same flag.
    /// </summary>
    public override void BeforeFetch()
    {
      if (this.serverRoles)
      {
        this.serverRoleCollection = this.Context.GetCollection((IServerReader) this, DbObjectType.ServerRole);
      }
      else
      {
        this.databaseRoleCollection = this.Context.GetCollection((IServerReader) this, DbObjectType.DatabaseRole);
        this.applicationRoleCollection = this.Context.GetCollection((IServerReader) this, DbObjectType.ApplicationRole);
      }
      base.BeforeFetch();
    }

    public override string GetQuery(string serverVersion)
    {
      if (this.serverRoles)
      {
        // This query has no is_application column, which is fine because Read checks serverRoles
        // before it reads that column.
        return "SELECT\r\n  p.name AS role_name,\r\n  dp.name AS member_name,\r\n  p.type AS role_type,\r\n  dp.type AS member_type\r\nFROM sys.server_role_members AS srm \r\nINNER JOIN sys.server_principals AS p ON srm.role_principal_id = p.principal_id\r\nINNER JOIN sys.server_principals AS dp ON srm.member_principal_id = dp.principal_id\r\nORDER BY \r\n  p.name, \r\n  dp.name";
      }
      if (this.o366())
      {
        // is_application is 1 only when the trimmed principal type is 'A', which sends the row to
        // the application role collection in Read.
        return "SELECT\r\n  p.name AS role_name,\r\n  dp.name AS member_name,\r\n  p.type AS role_type,\r\n  dp.type AS member_type,\r\n  CASE WHEN RTRIM(p.type) = 'A' THEN 1 ELSE 0 END AS is_application\r\nFROM sys.database_role_members AS srm \r\nINNER JOIN sys.database_principals AS p ON srm.role_principal_id = p.principal_id\r\nINNER JOIN sys.database_principals AS dp ON srm.member_principal_id = dp.principal_id\r\nORDER BY\r\n  p.name,\r\n  dp.name";
      }
      // The CASE expressions turn the sysusers flag columns into the same one-letter type codes as
      // the catalog query, so Read can pass member_type to U36I.g36b unchanged; for example a
      // member with issqlrole = 1 comes out as 'R'.
      return "SELECT\r\n  su1.name AS role_name\r\n ,su2.name AS member_name\r\n ,CASE\r\n    WHEN su1.isntgroup = 1 THEN 'G'\r\n    WHEN su1.isntuser = 1 THEN 'U'\r\n    WHEN su1.issqluser = 1 THEN 'S'\r\n    WHEN su1.issqlrole = 1 THEN 'R'\r\n    WHEN su1.isapprole = 1 THEN 'A'\r\n  END AS role_type\r\n ,CASE\r\n    WHEN su2.isntgroup = 1 THEN 'G'\r\n    WHEN su2.isntuser = 1 THEN 'U'\r\n    WHEN su2.issqluser = 1 THEN 'S'\r\n    WHEN su2.issqlrole = 1 THEN 'R'\r\n    WHEN su2.isapprole = 1 THEN 'A'\r\n  END AS member_type\r\n ,su1.isapprole AS is_application\r\nFROM dbo.sysmembers AS m\r\nINNER JOIN dbo.sysusers AS su1\r\n  ON su1.uid = m.groupuid\r\nINNER JOIN dbo.sysusers AS su2\r\n  ON su2.uid = m.memberuid\r\nORDER BY su1.name, su2.name";
    }

    /// <summary>
    /// Called once per row; it finds the role by name in the collection for the current mode, then
    /// builds a reference to the member and adds it to that role.
    /// </summary>
    public override void Read(IDataReader reader)
    {
      int roleNameOrdinal = reader.GetOrdinal("role_name");
      string roleName = reader.GetString(roleNameOrdinal);
      IDbObjectModel role;
      if (this.serverRoles)
      {
        // Under server mode the role is always searched in the server role collection, whatever
        // the row's type columns say.
        role = e364.F369(this.serverRoleCollection, roleName, ref this.serverRoleIndex);
      }
      else if (reader.GetInt32(reader.GetOrdinal("is_application")) != 0)
      {
        role = e364.F369(this.applicationRoleCollection, roleName, ref this.applicationRoleIndex);
      }
      else
      {
        role = e364.F369(this.databaseRoleCollection, roleName, ref this.databaseRoleIndex);
      }
      int memberNameOrdinal = reader.GetOrdinal("member_name");
      string memberName = reader.GetString(memberNameOrdinal);
      int memberTypeOrdinal = reader.GetOrdinal("member_type");
      string memberType = reader.GetString(memberTypeOrdinal);
      // The member's letter code is turned by U36I.g36b into the object type of the reference, so
      // a member can be a user, a group or another role.
      IDbObjectReference reference = this.U36m(memberName, U36I.g36b(memberType), DbObjectReferenceType.Member);
      role.AddReference(reference);
    }
  }
}
