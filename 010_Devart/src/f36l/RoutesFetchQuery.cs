/*
 * Reads Service Broker routes from sys.routes, joined with their owning principal, and builds one
 * route model per row. Nullable string columns become null. The route named "AutoCreatedLocal" is
 * marked as a system object. When a lifetime is present it is stored both as the raw DateTime
 * property and as a count of seconds measured from the current UTC time.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace f36l
{
  internal class RoutesFetchQuery : OdC8
  {
    public RoutesFetchQuery()
      : base("Routes")
    {
    }

    public override string GetQuery(string serverVersion)
    {
      return "SELECT\r\n  r.route_id,\r\n  r.name,\r\n  r.remote_service_name,\r\n  r.broker_instance,\r\n  r.lifetime,\r\n  r.address,\r\n  r.mirror_address,\r\n  p.name AS owner\r\nFROM\r\n  sys.routes AS r\r\nLEFT JOIN sys.database_principals as p\r\n  ON p.principal_id = r.principal_id\r\nORDER BY\r\n  r.route_id";
    }

    public override void Read(IDataReader reader)
    {
      SqlRouteModel upd = new SqlRouteModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation) null), this.F36T());
      upd.ServiceName = reader.IsDBNull(reader.GetOrdinal("remote_service_name")) ? null : reader.GetString(reader.GetOrdinal("remote_service_name"));
      upd.BrokerInstance = reader.IsDBNull(reader.GetOrdinal("broker_instance")) ? null : reader.GetString(reader.GetOrdinal("broker_instance"));
      upd.Address = reader.IsDBNull(reader.GetOrdinal("address")) ? null : reader.GetString(reader.GetOrdinal("address"));
      upd.MirrorAddress = reader.IsDBNull(reader.GetOrdinal("mirror_address")) ? null : reader.GetString(reader.GetOrdinal("mirror_address"));
      // IsSystem is set after this call, so the Name it compares is the one present once this.Read
      // has run.
      this.Read((IDbObjectModel) upd, reader);
      ((DbObjectModel) upd).IsSystem = ((DbObjectModel) upd).Name == "AutoCreatedLocal";
      // A NULL lifetime leaves both the property and Lifetime unset.
      if (!reader.IsDBNull(reader.GetOrdinal("lifetime")))
      {
        ((DbObjectModel) upd).Properties.SetProperty<DateTime>((byte) 133, reader.GetDateTime(reader.GetOrdinal("lifetime")));
        SqlRouteModel sqlRouteModel = upd;
        int ordinal = reader.GetOrdinal("lifetime");
        // The difference is taken from DateTime.UtcNow at read time, so the value depends on when
        // the fetch runs; for example a lifetime 90.7 seconds ahead gives 90, because the int cast
        // truncates toward zero, and a lifetime already past gives a negative number.
        sqlRouteModel.Lifetime = (int) (reader.GetDateTime(ordinal) - DateTime.UtcNow).TotalSeconds;
      }
    }
  }
}
