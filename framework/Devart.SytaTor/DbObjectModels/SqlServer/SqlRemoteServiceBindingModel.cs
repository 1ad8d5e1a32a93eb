namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a remote service binding of SQL Server.
	/// </summary>
	public class SqlRemoteServiceBindingModel : DbObjectModel, ISqlAuthorizableModel
	{
		public SqlRemoteServiceBindingModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.RemoteServiceBinding, location)
		{
		}

		public IDbObjectReference Owner { get; set; }

		/// <summary>
		/// ANONYMOUS = ON.
		/// </summary>
		public bool IsAnonymous { get; set; }

		/// <summary>
		/// The remote service the binding is for.
		/// </summary>
		public string Service { get; set; }
	}
}
