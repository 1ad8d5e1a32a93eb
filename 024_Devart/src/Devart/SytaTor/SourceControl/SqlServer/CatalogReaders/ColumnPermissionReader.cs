using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the permissions granted on single columns of schema objects.
  /// </summary>
  internal class ColumnPermissionReader : SchemaObjectPermissionReader
  {
    public ColumnPermissionReader()
      : base("ColumnPermissions")
    {
    }

    protected override bool Accept(SqlPermissionModel model)
    {
      return model.ColumnName != null;
    }
  }
}
