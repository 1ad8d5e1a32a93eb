/*
 * Maps the server's collecting service, adapters and storages into the container. The adapter and
 * storage entries are keyed by the names that serialized metric definitions carry in their type
 * attribute.
 */
namespace Devart.SytaTor.Monitor.Server;

using Devart.Shell;

[IocRegistration]
internal class IocModuleRegistration : IIocModuleRegistration
{
    public void Register(IIocContainerBuilder builder)
    {
        builder.Register<PerformanceDataCollectingService, IPerformanceDataCollectingService>();
        builder.Register<KeyedMetricDataAdapter, IMetricDataAdapter>("NewOnly");
        builder.Register<TransposeMetricDataAdapter, IMetricDataAdapter>("Transpose");
        builder.Register<CircularMetricDataStorage, IMetricDataStorage>("Circular");
        builder.Register<ListMetricDataStorage, IMetricDataStorage>("Snapshot");
    }
}
