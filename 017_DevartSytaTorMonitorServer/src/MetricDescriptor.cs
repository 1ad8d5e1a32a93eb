namespace Devart.SytaTor.Monitor.Server;

using global::Devart.Shell;
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Linq;
using global::System.Xml;
using global::System.Xml.Schema;

/// <summary>
/// Represents a descriptor of a metric collected from monitored server
/// </summary>
internal class MetricDescriptor
{
    /// <summary>
    /// Kept from construction; nothing shown here reads it.
    /// </summary>
    private IIocContainer container;
    private IMetricDataAdapter dataAdapter;
    private IMetricDataStorage dataStorage;
    private string metricId;
    private string postScript;
    private string preScript;
    private string query;
    private MetricUpdateInterval interval;

    /// <summary>
    /// Initializes a new instance of the <see cref="MetricDescriptor"/> class
    /// </summary>
    /// <param name="container">IoC resolver</param>
    public MetricDescriptor(IIocContainer container)
    {
        this.container = container;
    }

    public IMetricDataAdapter DataAdapter
    {
        get => this.dataAdapter;
        set => this.dataAdapter = value;
    }

    public IMetricDataStorage DataStorage
    {
        get => this.dataStorage;
        set => this.dataStorage = value;
    }

    /// <summary>
    /// Gets or sets a metric identifier
    /// </summary>
    /// <value>Metric identifier</value>
    public string MetricId
    {
        get => this.metricId;
        set => this.metricId = value;
    }

    /// <summary>
    /// Gets or sets a post-execution script
    /// </summary>
    /// <value>Post-execution script</value>
    public string PostScript
    {
        get { return postScript; }
        set { this.postScript = value; }
    }

    /// <summary>
    /// Gets or sets a pre-execution script
    /// </summary>
    /// <value>Pre-execution script</value>
    public string PreScript
    {
        get => this.preScript;
        set => this.preScript = value;
    }

    /// <summary>
    /// Gets or sets a query
    /// </summary>
    /// <value>Query</value>
    public string Query
    {
        get => this.query;
        set => this.query = value;
    }

    /// <summary>
    /// Null means no interval or update limit was defined for this metric.
    /// </summary>
    public MetricUpdateInterval Interval
    {
        get => this.interval;
        set => this.interval = value;
    }
}
