/*
 * Reads Service Broker contracts as top-level objects with no schema or parent, each named by the
 * name column of Queries.Contract.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the Service Broker contracts.
  /// </summary>
  internal class ContractReader : CatalogObjectReader
  {
    public ContractReader()
      : base("Contracts", DbObjectType.Contract)
    {
      this.NameField = "name";
    }

    public override string GetQuery(string database)
    {
      return Queries.Contract;
    }
  }
}
