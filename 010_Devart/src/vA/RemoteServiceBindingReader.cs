/*
 * Reads remote service bindings from sys.remote_service_bindings and turns each row into a binding
 * model that carries its anonymous flag, its remote service name and a User reference to the
 * remote principal. GetQuery returns the rows in binding id order, and Read runs once per row,
 * filling in the binding-specific fields before it hands the model to the base Read(model, reader)
 * overload.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class RemoteServiceBindingReader : LAk
  {
    public RemoteServiceBindingReader()
      : base("Remote Service Bindings")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      // Only bindings whose id is above 65535 are returned, and the owner column is not read by
      // the Read method in this class.
      return
          @"SELECT
  rsb.name,
  rsb.remote_service_name,
  rsb.is_anonymous_on,
  p1.name AS owner,
  p2.name AS remote_principal_name
FROM sys.remote_service_bindings AS rsb WITH(NOLOCK)
LEFT JOIN sys.database_principals as p1 WITH(NOLOCK)
  ON p1.principal_id = rsb.principal_id
LEFT JOIN sys.database_principals as p2 WITH(NOLOCK)
  ON p2.principal_id = rsb.remote_principal_id
WHERE rsb.remote_service_binding_id > 65535
ORDER BY rsb.remote_service_binding_id";
    }

    public override void Read(IDataReader reader)
    {
      var serviceBindingModel = new SqlRemoteServiceBindingModel(new Devart.SytaTor.DbObjectModels.ObjectModelName(this.Context.NameConverter, null), this.V9()){IsAnonymous = reader.GetBoolean(reader.GetOrdinal("is_anonymous_on")), Service = reader.GetString(reader.GetOrdinal("remote_service_name"))};
      // The remote principal reference is added before the base Read overload receives the model.
      serviceBindingModel.AddReference(Eq(reader.GetString(reader.GetOrdinal("remote_principal_name")), Devart.SytaTor.DbObjectType.User, "User", this.V9()));
      this.Read(serviceBindingModel, reader);
    }
  }
}
