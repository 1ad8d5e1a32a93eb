/*
 * Base for metric storages that pull records from a reader through an adapter and keep them in a
 * way the subclass defines. Load calls BeforeLoad, then asks the adapter for records until it
 * returns null. Each record is wrapped in a MetricDataRecord that shares one schema and is handed
 * to the abstract Add; AfterLoad runs last. The schema is built from the first record ever loaded
 * and kept for the storage's lifetime, so later loads reuse it. The XML hooks are empty here so
 * that subclasses can extend them.
 */
namespace Devart.SytaTor.Monitor.Server;

using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Xml;
using global::System.Xml.Schema;
using global::System.Xml.Serialization;
using global::System.Runtime.CompilerServices;

public abstract class MetricDataStorage : IMetricDataStorage, IXmlSerializable
{
    private PropertyDescriptorCollection dataSchema;
    private string name;

    protected MetricDataStorage()
    {
    }

    public abstract IEnumerable<IDataRecord> GetData();
    protected abstract void Add(IDataRecord record);

    /// <summary>
    /// Gets or sets fields information
    /// </summary>
    /// <value>Fields information</value>
    public PropertyDescriptorCollection DataSchema
    {
        get => this.dataSchema;
        private set => this.dataSchema = value;
    }

    /// <inheritdoc/>
    public string Name
    {
        get => this.name;
        set => this.name = value;
    }

    /// <summary>
    /// On an empty or exhausted reader both hooks still run and nothing is added.
    /// </summary>
    public void Load(IDataReader reader, IMetricDataAdapter dataAdapter)
    {
        this.BeforeLoad();
        while (true)
        {
            IDataRecord dataRecord = dataAdapter.GetNextRecord(reader);
            if (dataRecord == null)
            {
                break;
            }

            // After the first record the schema is fixed; later records are wrapped against the
            // same descriptors even if their fields or types differ.
            if (this.DataSchema == null)
            {
                this.DataSchema = this.CreateDataSchema(dataRecord);
            }

            MetricDataRecord metricDataRecord = new MetricDataRecord(this.DataSchema, dataRecord);
            this.Add(metricDataRecord);
        }

        this.AfterLoad();
    }

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException">Schema is not provided.</exception>
    public XmlSchema GetSchema()
    {
        throw new NotSupportedException();
    }

    /// <inheritdoc/>
    public virtual void ReadXml(XmlReader reader)
    {
    }

    /// <inheritdoc/>
    public virtual void WriteXml(XmlWriter writer)
    {
    }

    #region template method stubs

    /// <summary>
    /// Is called when done loading
    /// </summary>
    protected virtual void AfterLoad()
    {
    }
    
    /// <summary>
    /// Is called before loading
    /// </summary>
    protected virtual void BeforeLoad()
    {
    }
    #endregion
    #region utility methods
    
    /// <summary>
    /// Each descriptor gets the field's name, type and ordinal. For example, a first record with
    /// Name "cpu" and Value 42 gives Name as String at 0 and Value as Int32 at 1.
    /// </summary>
    private PropertyDescriptorCollection CreateDataSchema(IDataRecord record)
    {
        int fieldQuantity = record.FieldCount;
        PropertyDescriptor[] _properties = new PropertyDescriptor[fieldQuantity];
        for (int fieldIndex = 0; fieldIndex < fieldQuantity; fieldIndex++)
        {
            // Types come from the first record's runtime values; a null there falls back to the
            // declared field type.
            object fieldValue = record.GetValue(fieldIndex);
            Type fieldType = fieldValue == null || fieldValue is DBNull ? record.GetFieldType(fieldIndex) : fieldValue.GetType();
            _properties[fieldIndex] = new MetricRecordPropertyDescriptor(record.GetName(fieldIndex), fieldType, fieldIndex);
        }

        PropertyDescriptorCollection _collection = new PropertyDescriptorCollection(_properties);
        return _collection;
    }
    #endregion
}
