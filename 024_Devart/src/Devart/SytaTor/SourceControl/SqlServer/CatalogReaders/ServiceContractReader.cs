/*
 * Reads the contracts bound to each Service Broker service as Contract objects keyed by
 * contract_name and nested under the Service named in service_name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the contracts of the services.
  /// </summary>
  internal class ServiceContractReader : CatalogObjectReader
  {
    public ServiceContractReader()
      : base("ServiceContracts", DbObjectType.Contract)
    {
      this.NameField = "contract_name";
      this.ParentType = DbObjectType.Service;
      this.ParentField = "service_name";
    }

    public override string GetQuery(string database)
    {
      return Queries.ServiceContracts;
    }
  }
}
