/*
 * Reads database files as top-level objects with no schema or parent, each named by the name
 * column of Queries.File.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the files of the database.
  /// </summary>
  internal class DatabaseFileReader : CatalogObjectReader
  {
    public DatabaseFileReader()
      : base("DatabaseFiles", DbObjectType.DatabaseFile)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.File;
    }
  }
}
