/*
 * Reads broker priorities as top-level objects with no schema or parent, each named by the name
 * column of Queries.BrokerPriority.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the broker priorities.
  /// </summary>
  internal class BrokerPriorityReader : CatalogObjectReader
  {
    public BrokerPriorityReader()
      : base("BrokerPriorities", DbObjectType.BrokerPriority)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.BrokerPriority;
    }
  }
}
