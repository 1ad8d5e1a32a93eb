namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The remote service bindings of the database (the older reader provider's).
	/// </summary>
	internal class RemoteServiceBindingsReader : CatalogObjectsReader
	{
		public RemoteServiceBindingsReader()
			: base("Remote Service Bindings", DbObjectType.RemoteServiceBinding)
		{
		}

		protected override string SelectQuery()
		{
			return Queries.RemoteServiceBinding;
		}
	}
}
