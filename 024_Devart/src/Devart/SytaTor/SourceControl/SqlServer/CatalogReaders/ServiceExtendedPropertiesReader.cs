/*
 * Reads extended properties of Service Broker services, keyed by name and attached to their
 * Service parent through the parent column. No schema field is set, and the query is used
 * unchanged.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the services.
  /// </summary>
  internal class ServiceExtendedPropertiesReader : CatalogObjectReader
  {
    public ServiceExtendedPropertiesReader()
      : base("ServiceExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.Service;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      return Queries.ExtendedPropertiesForService;
    }
  }
}
