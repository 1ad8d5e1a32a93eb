namespace Devart.SytaTor.Monitor.Server;

using global::Devart.SytaTor.Monitor;
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Xml;
using global::System.Xml.Schema;

/// <summary>
/// Represents a metric data wrapper over a collection of data records
/// </summary>
internal class MetricDataCollection : IMetricData, IEnumerable<IDataRecord>
{
    /// <summary>
    /// Wraps a metric id and its records without copying, so enumeration follows the source as it
    /// changes.
    /// </summary>
    private readonly IEnumerable<IDataRecord> dataItems;
    private PropertyDescriptorCollection dataSchema;
    private bool isEmpty;
    private string metricId;

    /// <summary>
    /// Initializes a new instance of the <see cref="MetricDataCollection"/> class
    /// </summary>
    /// <param name="metricId">Metric identifier</param>
    /// <param name="dataItems">Data records</param>
    public MetricDataCollection(string metricId, IEnumerable<IDataRecord> dataItems)
    {
        this.MetricId = metricId;
        this.dataItems = dataItems;
    }

    /// <inheritdoc/>
    public PropertyDescriptorCollection DataSchema { get => this.dataSchema; set => this.dataSchema = value; }
    
    /// <summary>
    /// Gets or sets a flag indicating whether the associated data collection does not represent actually collected data
    /// </summary>
    /// <value>Boolean</value>
    public bool IsEmpty { get => this.isEmpty; set => this.isEmpty = value; }

    public string MetricId { get => this.metricId; private set => this.metricId = value; }

    /// <inheritdoc/>
    public IEnumerator<IDataRecord> GetEnumerator()
    {
        return this.dataItems.GetEnumerator();
    }
    
    /// <inheritdoc/>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}
