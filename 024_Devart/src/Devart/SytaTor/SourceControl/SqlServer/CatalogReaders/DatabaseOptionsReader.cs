using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the database options kept apart from the database (the query store settings).
  /// </summary>
  internal class DatabaseOptionsReader : CatalogObjectReader
  {
    public DatabaseOptionsReader()
      : base("DatabaseOptions", DbObjectType.DatabaseOption)
    {
      this.NameField = "desired_state_desc";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.GetQueryStore2016);
    }
  }
}
