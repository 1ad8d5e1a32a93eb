/*
 * Maps the two SQL Server search providers to their search interfaces in the container through
 * RegisterSingletone, under the Search feature.
 */
using oDF0;
using Devart.Shell;

namespace Devart.SytaTor.SqlSearch.SqlServer
{
	[IocRegistration(Feature = "Search")]
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.RegisterSingletone<SqlObjectFindProvider, IDbObjectFindProvider>();
			builder.RegisterSingletone<SqlDbObjectProvider, IDbObjectProvider>();
		}
	}
}
