namespace Devart.SytaTor.Monitor.Server;

using global::System;
using global::System.Data;
using global::System.Xml;
using global::System.Xml.Schema;

/// <summary>
/// Represents an implementation of the <see cref="IMetricDataAdapter"/> interface that supports direct copying
/// </summary>
internal class DirectMetricDataAdapter : IMetricDataAdapter
{
    /// <inheritdoc/>
    public IDataRecord GetNextRecord(IDataReader reader) { return reader.Read() ? reader : null; }

    /// <inheritdoc/>
    public string Name { get => string.Empty; set { } }

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException">Schema is not provided.</exception>
    public XmlSchema GetSchema() { throw new NotSupportedException(); }

    /// <inheritdoc/>
    public void ReadXml(XmlReader reader) { }

    /// <inheritdoc/>
    public void WriteXml(XmlWriter writer) { }
}
