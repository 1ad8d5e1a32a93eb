/*
 * Reads Service Broker routes from sys.routes in route_id order. Read copies the nullable text
 * columns as null where needed, runs the base Read overload, marks the route named
 * AutoCreatedLocal as system, and then handles the optional lifetime.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class RouteReader : LAk
  {
    public RouteReader()
      : base("Routes")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      return
          @"SELECT
  r.route_id,
  r.name,
  r.remote_service_name,
  r.broker_instance,
  r.lifetime,
  r.address,
  r.mirror_address,
  p.name AS owner
FROM
  sys.routes AS r WITH(NOLOCK)
LEFT JOIN sys.database_principals as p WITH(NOLOCK)
  ON p.principal_id = r.principal_id
ORDER BY
  r.route_id";
    }

    public override void Read(IDataReader reader)
    {
      var routeModel = new SqlRouteModel(new Devart.SytaTor.DbObjectModels.ObjectModelName(this.Context.NameConverter, null), this.V9());
      // DBNull turns into null for the service name, broker instance and mirror address, while
      // address is read without any null check.
      routeModel.ServiceName = reader.IsDBNull(reader.GetOrdinal("remote_service_name")) ? null : reader.GetString(reader.GetOrdinal("remote_service_name"));
      routeModel.BrokerInstance = reader.IsDBNull(reader.GetOrdinal("broker_instance")) ? null : reader.GetString(reader.GetOrdinal("broker_instance"));
      routeModel.Address = reader.GetString(reader.GetOrdinal("address"));
      routeModel.MirrorAddress = reader.IsDBNull(reader.GetOrdinal("mirror_address")) ? null : reader.GetString(reader.GetOrdinal("mirror_address"));
      this.Read(routeModel, reader);
      // This check comes after the base Read because this method never assigns Name itself.
      routeModel.IsSystem = routeModel.Name == "AutoCreatedLocal";
      // When lifetime is NULL the method returns early, so Lifetime keeps its default and property
      // 133 is never set.
      if (reader.IsDBNull(reader.GetOrdinal("lifetime")))
        return;
      routeModel.Properties.SetProperty(133, reader.GetDateTime(reader.GetOrdinal("lifetime")));
      // Lifetime holds the seconds that remain compared with DateTime.UtcNow. A lifetime 30
      // seconds ahead gives 30, an expired one gives a negative number, and the cast drops any
      // fraction, so 29.9 becomes 29.
      routeModel.Lifetime = (int)(reader.GetDateTime(reader.GetOrdinal("lifetime")) - System.DateTime.UtcNow).TotalSeconds;
    }
  }
}
