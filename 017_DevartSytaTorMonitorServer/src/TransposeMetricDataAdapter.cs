/*
 * Adapter that merges consecutive reader rows into one record per group, drops the key column and
 * appends the remaining values of each row in order. A row that starts the next group is held
 * between calls, tied to the reader it came from; a call with a different reader discards it.
 * KeyColumn, the zero-based index of the key, is the only setting kept in XML.
 */
namespace Devart.SytaTor.Monitor.Server;

using global::Devart.SytaTor.Monitor;
using global::System;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Xml;
using global::System.Xml.Schema;

/// <summary>
/// Represents an implementation of <see cref="IMetricDataAdapter"/> interface,
/// that supports only data aggregation and record updates
/// </summary>
internal class TransposeMetricDataAdapter : IMetricDataAdapter
{
    private int keyColumn;
    private string name;
    private object[] pendingRow;
    private IDataReader pendingReader;

    public int KeyColumn
    {
        get => this.keyColumn;
        set => this.keyColumn = value;
    }

    /// <inheritdoc/>
    public string Name
    {
        get => this.name;
        set => this.name = value;
    }

    /// <inheritdoc/>
    public IDataRecord GetNextRecord(IDataReader reader)
    {
        object _currKeyObject = null;
        MetricDataRecord returnedValue = null;
        object[] _row = ReferenceEquals(this.pendingReader, reader) ? this.pendingRow : null;
        this.pendingRow = null;
        this.pendingReader = null;
        while (_row != null || reader.Read())
        {
            if (_row == null)
            {
                _row = new object[reader.FieldCount];
                reader.GetValues(_row);
            }

            object _keyObject = _row[this.KeyColumn];

            // The group's first key marks where the group ends: rows are appended until a row with
            // that key appears again. For example, keys cpu, mem, cpu, mem give one record from
            // the first cpu and mem rows, and the second cpu row is kept for the next call.
            if (_currKeyObject == null)
            {
                _currKeyObject = _keyObject;
            }
            else if(_currKeyObject.Equals(_keyObject))
            {
                // The repeated row is kept, so the next call begins with it.
                this.pendingRow = _row;
                this.pendingReader = reader;
                return returnedValue;
            }

            if (returnedValue == null)
            {
                returnedValue = new MetricDataRecord(null, 5);
            }

            for (int _index = 0; _index < _row.Length; _index++)
            {
                if (_index != this.KeyColumn)
                {
                    // Each non-key value is cast to IConvertible, so a value that does not
                    // implement it throws InvalidCastException; a null passes the cast.
                    returnedValue.Add((IConvertible)_row[_index]);
                }
            }

            _row = null;
        }

        // When the reader ends, the group built so far is returned. A call on an exhausted reader
        // with no pending row returns null, which ends a storage load.
        return returnedValue;
    }

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException">Schema is not provided.</exception>
    public XmlSchema GetSchema()
    {
        throw new NotSupportedException();
    }

    /// <inheritdoc/>
    public void ReadXml(XmlReader reader)
    {
        MetricDataSerializableProperty<IMetricDataStorage>.ReadElement(reader, this.ReadContent);
    }

    /// <inheritdoc/>
    public void WriteXml(XmlWriter writer)
    {
        writer.WriteElementString("KeyColumn", this.KeyColumn.ToString());
    }

    private void ReadContent(XmlReader reader)
    {
        if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "KeyColumn"))
        {
            this.KeyColumn = reader.ReadElementContentAsInt();
        }
    }
}
