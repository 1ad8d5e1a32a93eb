using Devart.Shell;
using Devart.SytaTor.SqlServer;

namespace Devart.SytaTor.QueryProfiler.SqlServer
{
	/// <summary>
	/// Registers the SQL Server query profiler, its results control and its history serializer in the SQL Server provider's container, where its
	/// users (the monitor's plan view, the SQL document) resolve it.
	/// </summary>
	[IocRegistration(Feature = "QueryProfilerModule")]
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			IIocContainerBuilder sqlContainer = builder.CreateContainer(Constants.SqlProviderId);
			sqlContainer.Register<SqlServerQueryProfiler, IQueryProfiler>();
			// The results control (history, plan diagram, views) the SQL document and the monitor's plan board show.
			sqlContainer.Register<Devart.SytaTor.SqlServer.Profiler.SqlProfilerControl, IQueryProfilerControl>();
			sqlContainer.Register<Devart.SytaTor.SqlServer.Profiler.SqlServerProfilerHistorySerializer, SqlProfilerHistorySerializer>();
			// The names of the missing indexes a plan suggests.
			sqlContainer.Register<DbObjects.DbObjectNameGenerator, DbObjects.IDbObjectNameGenerator>();
		}
	}
}
