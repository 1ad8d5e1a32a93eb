/*
 * Reads each row of sys.routes into an SqlRouteModel, with its owner handled by the
 * OwnedObjectReader base, and flags the route named AutoCreatedLocal as a system route.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class RouteReader : OwnedObjectReader
	{
		public RouteReader()
			: base("Route")
		{
		}

		public override string GetQuery(string databaseName)
		{
			// lifetime is a count of seconds from now to the route's expiry, UTC; it is NULL when
			// the route has no lifetime.
			return "SELECT\r\n  r.route_id,\r\n  r.name,\r\n  r.remote_service_name,\r\n  r.broker_instance,\r\n  DATEDIFF(s, GETUTCDATE(), CAST(r.lifetime AS DATETIME)) as lifetime,\r\n  r.address,\r\n  r.mirror_address,\r\n  p.name AS owner\r\nFROM\r\n  sys.routes AS r WITH(NOLOCK)\r\nLEFT JOIN sys.database_principals as p WITH(NOLOCK)\r\n  ON p.principal_id = r.principal_id\r\nORDER BY\r\n  r.route_id";
		}

		public override void Read(IDataReader reader)
		{
			SqlRouteModel sqlRouteModel = new SqlRouteModel(new ObjectModelName(base.Context.NameConverter), GetCommonObjectInfo());
			sqlRouteModel.ServiceName = (reader.IsDBNull(reader.GetOrdinal("remote_service_name")) ? null : reader.GetString(reader.GetOrdinal("remote_service_name")));
			sqlRouteModel.BrokerInstance = (reader.IsDBNull(reader.GetOrdinal("broker_instance")) ? null : reader.GetString(reader.GetOrdinal("broker_instance")));
			// A NULL lifetime leaves Lifetime unassigned, while remote service name, broker
			// instance and mirror address map NULL to null.
			if (!reader.IsDBNull(reader.GetOrdinal("lifetime")))
			{
				sqlRouteModel.Lifetime = reader.GetInt32(reader.GetOrdinal("lifetime"));
			}
			sqlRouteModel.Address = reader.GetString(reader.GetOrdinal("address"));
			sqlRouteModel.MirrorAddress = (reader.IsDBNull(reader.GetOrdinal("mirror_address")) ? null : reader.GetString(reader.GetOrdinal("mirror_address")));
			Read(sqlRouteModel, reader);
			// IsSystem is set after the base Read call because it tests Name, which this method
			// never assigns itself.
			sqlRouteModel.IsSystem = (sqlRouteModel.Name == "AutoCreatedLocal");
		}
	}
}
