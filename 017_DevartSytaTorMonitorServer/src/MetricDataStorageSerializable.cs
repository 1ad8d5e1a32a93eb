/*
 * Serializable wrapper for a metric's data storage. Unlike the adapter, an empty or missing type
 * name means the metric has no storage. Any other name is resolved from the container and stored
 * on the result, so it is written back under the same type.
 */
namespace Devart.SytaTor.Monitor.Server;

using Devart.Shell;
using global::System;
using global::System.Xml.Serialization;

public class MetricDataStorageSerializable : MetricDataSerializableProperty<IMetricDataStorage>
{
    public MetricDataStorageSerializable()
    {
    }

    public MetricDataStorageSerializable(IMetricDataStorage dataStorage)
        : base(dataStorage)
    {
    }

    protected override IMetricDataStorage CreatePropertyObject(IIocContainer container, string name)
    {
        // Null means NO storage
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }

        var returnedValue = container.Resolve<IMetricDataStorage>(name);
        returnedValue.Name = name;

        return returnedValue;
    }

    protected override string GetName(IMetricDataStorage propertyObject)
    {
        return propertyObject.Name;
    }
}
