/*
 * Reads the permissions granted on the current database. It relies on the shared permission
 * reader, which binds each row to a target through ReadTarget.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the permissions granted on the database itself.
  /// </summary>
  internal class DatabasePermissionReader : ObjectPermissionReader
  {
    public DatabasePermissionReader()
      : base("DatabasePermissions", DbObjectType.Database)
    {
    }

    public override string GetQuery(string database)
    {
      return Queries.DatabasePermission;
    }

    protected override IDbObjectReference ReadTarget(IDataReader reader)
    {
      // The target never comes from the row and is always the current database. If
      // CreateDatabaseReference returns null, null is returned and CurrentDatabase is not
      // assigned.
      IDbObjectReference target = this.CreateDatabaseReference();
      if (target != null)
        target.Object = this.CurrentDatabase;
      return target;
    }
  }
}
