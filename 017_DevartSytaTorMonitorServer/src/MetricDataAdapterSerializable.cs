/*
 * Serializable wrapper for a metric's data adapter. An empty or missing type name yields one
 * shared DirectMetricDataAdapter; any other name is resolved from the container under that key.
 */
namespace Devart.SytaTor.Monitor.Server;

using Devart.Shell;
using global::System;
using global::System.Xml.Serialization;

public class MetricDataAdapterSerializable : MetricDataSerializableProperty<IMetricDataAdapter>
{
    private static IMetricDataAdapter defaultDataAdapter = new DirectMetricDataAdapter();

    public MetricDataAdapterSerializable()
    {
    }

    public MetricDataAdapterSerializable(IMetricDataAdapter dataAdapter)
        : base(dataAdapter)
    {
    }

    protected override IMetricDataAdapter CreatePropertyObject(IIocContainer container, string name)
    {
        IMetricDataAdapter dataAdapter = string.IsNullOrEmpty(name) ?
            // Null means a default transformation
            defaultDataAdapter : container.Resolve<IMetricDataAdapter>(name);

        // For the shared default adapter the Name setter discards the value, so its name stays
        // empty and it is written back with an empty type.
        dataAdapter.Name = name;

        return dataAdapter;
    }

    protected override string GetName(IMetricDataAdapter propertyObject)
    {
        return propertyObject.Name;
    }
}
