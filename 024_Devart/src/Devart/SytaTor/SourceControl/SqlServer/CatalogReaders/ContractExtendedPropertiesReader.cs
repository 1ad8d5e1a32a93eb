/*
 * Reads extended properties of Service Broker contracts. Each row is named by the name column and
 * attached to the contract given in the parent column of Queries.ExtendedPropertiesForContract.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the contracts.
  /// </summary>
  internal class ContractExtendedPropertiesReader : CatalogObjectReader
  {
    public ContractExtendedPropertiesReader()
      : base("ContractExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.Contract;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedPropertiesForContract;
    }
  }
}
