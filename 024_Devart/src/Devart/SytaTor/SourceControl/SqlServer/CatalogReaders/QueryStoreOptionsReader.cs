/*
 * Reads the query store settings as DatabaseOption objects. The desired_state_desc column serves
 * as the object name, so the desired state value itself is the key.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the query store options.
  /// </summary>
  internal class QueryStoreOptionsReader : CatalogObjectReader
  {
    public QueryStoreOptionsReader()
      : base("QueryStoreOptions", DbObjectType.DatabaseOption)
    {
      this.NameField = "desired_state_desc";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(Queries.GetQueryStore2016);
    }
  }
}
