using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the database scoped configuration of each database (one row, named by its MAXDOP value).
  /// </summary>
  internal class DatabaseScopedConfigurationReader : CatalogObjectReader
  {
    public DatabaseScopedConfigurationReader()
      : base("DatabaseScopedConfiguration", DbObjectType.DatabaseOption)
    {
      this.NameField = "maxpod";
    }

    public override string GetQuery(string database)
    {
      return Queries.DatabaseScopedConfiguration2016;
    }
  }
}
