/*
 * Keeps only the most recent records of a metric in a ring buffer that is created on the first
 * added record. Its capacity is MaxLength, which defaults to 10 and can be restored from XML, and
 * GetData returns the buffer itself.
 */
namespace Devart.SytaTor.Monitor.Server;

using global::System;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Xml;

/// <summary>
/// Represents a metric data storage that keeps a limited number of recently added records
/// </summary>
internal class CircularMetricDataStorage : MetricDataStorage
{
    private CircularBuffer<IDataRecord> records;
    private int maxLength;

    public CircularMetricDataStorage()
    {
        this.MaxLength = 10;
    }

    public int MaxLength
    {
        get => this.maxLength;
        set => this.maxLength = value;
    }

    /// <inheritdoc/>
    public override IEnumerable<IDataRecord> GetData()
    {
        return this.records;
    }

    /// <summary>
    /// The buffer is sized from MaxLength at the moment of the first add, so a later change to
    /// MaxLength does not resize it; before any add, GetData returns null.
    /// </summary>
    protected override void Add(IDataRecord record)
    {
        if (this.records == null)
        {
            this.records = new CircularBuffer<IDataRecord>(this.MaxLength);
        }

        this.records.Add(record);
    }

    /// <inheritdoc/>
    public override void ReadXml(XmlReader reader)
    {
        MetricDataSerializableProperty<IMetricDataStorage>.ReadElement(reader, this.ReadContent);
    }

    /// <inheritdoc/>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        
        writer.WriteElementString("MaxLength", this.MaxLength.ToString());
    }

    private void ReadContent(XmlReader reader)
    {
        // Called for each node inside the storage element; only a MaxLength element is read and
        // every other node is ignored.
        if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "MaxLength"))
        {
            this.MaxLength = reader.ReadElementContentAsInt();
        }
    }
}
