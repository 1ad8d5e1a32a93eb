namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a Service Broker route of SQL Server.
	/// </summary>
	public class SqlRouteModel : DbObjectModel, ISqlAuthorizableModel
	{
		public SqlRouteModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Route, location)
		{
		}

		public IDbObjectReference Owner { get; set; }

		public string ServiceName { get; set; }

		public string BrokerInstance { get; set; }

		/// <summary>
		/// LIFETIME in seconds; null when the route does not expire.
		/// </summary>
		public int? Lifetime { get; set; }

		public string Address { get; set; }

		public string MirrorAddress { get; set; }
	}
}
