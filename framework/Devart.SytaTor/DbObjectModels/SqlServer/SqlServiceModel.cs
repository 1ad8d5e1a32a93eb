namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a Service Broker service of SQL Server.
	/// </summary>
	public class SqlServiceModel : DbObjectModel, ISqlAuthorizableModel
	{
		public SqlServiceModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Service, location)
		{
		}

		public IDbObjectReference Owner { get; set; }
	}
}
