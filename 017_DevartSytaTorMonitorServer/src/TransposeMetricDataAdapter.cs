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
    /// <summary>
    /// Zero-based index of the reader column that identifies a group of transposed rows.
    /// </summary>
    private int keyColumn;
    private string name;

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
        // Rows are read until the first key value shows up again, and the values from every row
        // before that are joined into one record.
        object _currKeyObject = null;
        MetricDataRecord returnedValue = null;
        while (reader.Read())
        {
            object _keyObject = reader.GetValue(this.KeyColumn);

            // A null first key is never stored, so later rows cannot compare against it.
            if (_currKeyObject == null)
            {
                _currKeyObject = _keyObject;
            }
            else if(_currKeyObject.Equals(_keyObject))
            {
                // The repeated row has already been consumed by Read, so the next call begins one
                // row later.
                return returnedValue;
            }

            if (returnedValue == null)
            {
                // Values are added in row order with the key column left out, e.g. 3 rows of 3
                // columns give 6 values.
                returnedValue = new MetricDataRecord(null, 5);
            }

            for (int _index = 0; _index < reader.FieldCount; _index++)
            {
                if (_index != this.KeyColumn)
                {
                    // The cast throws for values that are not IConvertible, such as byte arrays.
                    returnedValue.Add((IConvertible)reader.GetValue(_index));
                }
            }
        }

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
        // Uses the storage type's helper only because ReadElement is static; the type argument
        // makes no difference to its behavior.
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
