using System;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// The system-object check of the source-control repository: the predicate of the registered
  /// ISystemObjectRemover (the dbo schema, guest and the objects the server marks as its own).
  /// </summary>
  internal class SqlSystemObjectChecker : ISystemObjectChecker
  {
    private readonly Predicate<IDbObject> isSystem;

    public SqlSystemObjectChecker()
    {
      this.isSystem = ServiceManager.Container.Resolve<ISystemObjectRemover>().CreateSystemObjectRemover();
    }

    public bool IsSystemObject(IDbObject dbObject)
    {
      return dbObject != null && this.isSystem(dbObject);
    }
  }
}
