/*
 * Reads extended properties of remote service bindings as ExtendedProperty objects keyed by name,
 * each attached to its RemoteServiceBinding parent through the parent column.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the remote service bindings.
  /// </summary>
  internal class RemoteServiceBindingExtendedPropertiesReader : CatalogObjectReader
  {
    public RemoteServiceBindingExtendedPropertiesReader()
      : base("RemoteServiceBindingExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.ParentType = DbObjectType.RemoteServiceBinding;
      this.ParentField = "parent";
    }

    public override string GetQuery(string database)
    {
      // No schema field is set, so the binding name alone names the parent.
      return Queries.ExtendedPropertiesForRemoteServiceBinding;
    }
  }
}
