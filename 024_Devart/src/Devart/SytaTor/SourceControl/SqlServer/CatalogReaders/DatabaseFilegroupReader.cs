/*
 * Reads filegroups as top-level objects named by the name column of Queries.FileGroup. The
 * filegroup extended-properties reader links to these rows by filegroup name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the filegroups.
  /// </summary>
  internal class DatabaseFilegroupReader : CatalogObjectReader
  {
    public DatabaseFilegroupReader()
      : base("DatabaseFilegroups", DbObjectType.FileGroup)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.FileGroup;
    }
  }
}
