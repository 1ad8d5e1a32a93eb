using Devart.Shell;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// Registers the data layer's types that modules resolve from a provider's container
	/// (ServiceManager.GetContainer(provider).Resolve&lt;LockConnectionContext&gt;()); the provider
	/// containers fall back to the root container they are registered in.
	/// </summary>
	[IocRegistration]
	public class DataLayerIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.Register<LockConnectionContext, LockConnectionContext>();
			builder.Register<SqlServer.SqlSchemaObjectNameConverter, ISchemaObjectNameConverter>();
			builder.Register<DbObjectUIDGenerator, IDbObjectUIDGenerator>();
			builder.Register<DbObjects.SqlServer.SqlDbObjectTransformer, DbObjects.IDbObjectTransformer>();
			builder.RegisterSingletone<Common.SqlServer.SqlDbObjectCache, IDbObjectCache>();
			builder.Register<Repository.ScriptSourceConnection, Repository.IScriptSourceConnection>();
			builder.Register<Repository.ObjectRepository, Repository.IObjectRepository>();
			builder.Register<Repository.ServerObjectSourceConnection, Repository.IDbObjectSourceConnection>("Server");
			builder.RegisterSingletone<DataConnectionService, IDataConnectionService>();
			builder.Register<UI.Presenters.DatabaseDestinationPresenter, UI.Interfaces.IDatabaseDestinationPresenter>();
			builder.Register<UI.Presenters.DatabaseDestinationPresenter, UI.Interfaces.IConnectionDestinationPresenter>();
			builder.Register<Repository.ScriptObjectMapper, Repository.IObjectMapper>("Script");
			builder.Register<Repository.ServerObjectMapper, Repository.IServerObjectMapper>();
			// A server's information not read from a connection: what follows from names alone
			// (IsSystemDatabase).
			builder.CreateContainer(Constants.SqlProviderId).Register<SqlServer.SqlServerInformation, IServerInformation>();
			builder.Register<DataConnectionModelSerializer, IDataConnectionModelSerializer>();
			builder.Register<UI.ConnectionModelBuilder, UI.IConnectionModelBuilder>();
			builder.Register<StringTemplate.TemplateProcessor, StringTemplate.IStringTemplate>();
		}
	}
}
