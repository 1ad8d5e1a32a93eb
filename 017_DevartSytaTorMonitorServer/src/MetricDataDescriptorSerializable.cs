/*
 * XML form of a metric definition, converted to and from MetricDescriptor. The internal
 * constructor flattens a descriptor: it wraps the adapter and storage in their serializable
 * properties and splits the optional update interval into Interval and UpdatesLimit, both 0 when
 * no interval is set. ToDescriptor reverses this against a container, which resolves the adapter
 * and storage from their stored type names.
 */
namespace Devart.SytaTor.Monitor.Server;

using Devart.Shell;
using global::System;
using global::System.Xml;
using global::System.Xml.Serialization;

/// <summary>
/// Represents a serializable definition of a metric obtained from monitored server
/// </summary>
[XmlRoot("Metric")]
public class MetricDataDescriptorSerializable
{
    private MetricDataAdapterSerializable dataAdapter;
    private MetricDataStorageSerializable dataStorage;
    private int interval;
    private string metricId;
    private string postScript;
    private string preScript;
    private string query;
    private int updatesLimit;

    public MetricDataDescriptorSerializable()
    {
    }

    internal MetricDataDescriptorSerializable(MetricDescriptor descriptor)
    {
        this.DataAdapter = new MetricDataAdapterSerializable(descriptor.DataAdapter);
        this.DataStorage = new MetricDataStorageSerializable(descriptor.DataStorage);
        // A missing interval is written as 0 for both fields, and ToDescriptor reads that pair
        // back as no interval.
        this.Interval = descriptor.Interval != null ? descriptor.Interval.UpdateInterval : 0;
        this.UpdatesLimit = descriptor.Interval != null ? descriptor.Interval.UpdateLimit : 0;
        this.MetricId = descriptor.MetricId;
        this.PostScript = descriptor.PostScript;
        this.PreScript = descriptor.PreScript;
        this.Query = descriptor.Query;
    }

    public MetricDataAdapterSerializable DataAdapter
    {
        get => this.dataAdapter;
        set => this.dataAdapter = value;
    }

    public MetricDataStorageSerializable DataStorage
    {
        get => this.dataStorage;
        set => this.dataStorage = value;
    }

    public int Interval
    {
        get => this.interval;
        set => this.interval = value;
    }

    public string MetricId
    {
        get => this.metricId;
        set => this.metricId = value;
    }

    public string PostScript
    {
        get => this.postScript;
        set => this.postScript = value;
    }

    public string PreScript
    {
        get => this.preScript;
        set => this.preScript = value;
    }

    public string Query
    {
        get => this.query;
        set => this.query = value;
    }

    public int UpdatesLimit
    {
        get => this.updatesLimit;
        set => this.updatesLimit = value;
    }

    internal MetricDescriptor ToDescriptor(IIocContainer container)
    {
        MetricDescriptor returnedValue = new MetricDescriptor(container);
        // With no DataAdapter or DataStorage element, the descriptor's adapter or storage stays
        // null; an adapter element with an empty type still yields the default direct adapter.
        returnedValue.DataAdapter = this.DataAdapter?.GetPropertyObject(container);
        returnedValue.DataStorage = this.DataStorage?.GetPropertyObject(container);
        returnedValue.MetricId = this.MetricId;
        returnedValue.PostScript = this.PostScript;
        returnedValue.PreScript = this.PreScript;
        returnedValue.Query = this.Query;
        // An interval object is created if either value is positive. For example, Interval 0 with
        // UpdatesLimit 3 gives an interval of 0 with a limit of 3, while 0 and 0 give null.
        returnedValue.Interval = (this.Interval > 0) || (this.UpdatesLimit > 0) ?
            new MetricUpdateInterval(this.Interval, this.UpdatesLimit) : null;

        return returnedValue;
    }
}
