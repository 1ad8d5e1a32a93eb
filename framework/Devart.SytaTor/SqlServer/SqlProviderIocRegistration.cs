using Devart.Shell;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Registers what the SQL Server provider offers (IDatabaseProvider, the server's folders).
	/// </summary>
	[IocRegistration]
	public class SqlProviderIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.RegisterSingletone<SqlDatabaseProvider, IDatabaseProvider>();
			builder.Register<OpenDocumentProvider, IOpenDocumentProvider>();
			builder.Register<SqlFileSystemBrowserProvider, IFileSystemBrowserProvider>();
		}
	}
}
