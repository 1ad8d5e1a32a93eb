/*
 * Exposes a list of data records as a forward-only IDataReader with a single result set. The
 * constructor takes the record count as RecordsAffected. For a non-empty list it also opens an
 * enumerator and builds a schema table from the first record. An empty list leaves the reader
 * closed, so Read returns false at once. Every field accessor forwards to the record at the
 * enumerator's current position, so accessors are valid only after Read has returned true; Close
 * and Dispose release the enumerator and mark the reader closed.
 */
namespace Devart.SytaTor.Monitor;

using global::System;
using global::System.Collections;
using global::System.Data;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;

public class MetricDataReader : IDataReader
{
    private IEnumerator<IDataRecord> recordEnumerator;
    private DataTable schemaTable;
    private int recordsAffected;
    private int fieldCount;

    /// <summary>
    /// data.Count is read first, so a null list fails here with a NullReferenceException.
    /// </summary>
    public MetricDataReader(IReadOnlyList<IDataRecord> data)
    {
        this.RecordsAffected = data.Count;
        // With zero records no enumerator or schema is created: IsClosed is true, GetSchemaTable
        // returns null and FieldCount stays 0.
        if (this.RecordsAffected > 0)
        {
            this.recordEnumerator = data.GetEnumerator();
            this.InitSchema(data[0]);
        }
    }

    public int Depth => 0;

    /// <summary>
    /// Closed means that no enumerator exists, either because the list was empty or because Close
    /// has run.
    /// </summary>
    public bool IsClosed => this.recordEnumerator == null;

    public int RecordsAffected
    {
        get => this.recordsAffected;
        private set => this.recordsAffected = value;
    }

    public void Close()
    {
        this.recordEnumerator?.Dispose();
        this.recordEnumerator = null;
    }

    public DataTable GetSchemaTable() => this.schemaTable;

    public bool NextResult() => false;

    /// <summary>
    /// The short-circuit keeps MoveNext from running on a closed reader; after the last record
    /// MoveNext returns false, but the enumerator stays open until Close.
    /// </summary>
    public bool Read()
    {
        return !this.IsClosed && this.recordEnumerator.MoveNext();
    }

    // IDataRecord
    public object this[string name] => this.recordEnumerator.Current.GetValue(this.recordEnumerator.Current.GetOrdinal(name));

    public object this[int i] => this.recordEnumerator.Current.GetValue(i);

    public int FieldCount
    {
        get => this.fieldCount;
        private set => this.fieldCount = value;
    }

    public bool GetBoolean(int i) => this.recordEnumerator.Current.GetBoolean(i);

    public byte GetByte(int i) => this.recordEnumerator.Current.GetByte(i);

    public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => this.recordEnumerator.Current.GetBytes(i, fieldOffset, buffer, bufferoffset, length);

    public char GetChar(int i) => this.recordEnumerator.Current.GetChar(i);

    public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) => this.recordEnumerator.Current.GetChars(i, fieldoffset, buffer, bufferoffset, length);

    /// <summary>
    /// Nested readers are not offered; this always returns null.
    /// </summary>
    public IDataReader GetData(int i) => null;

    public string GetDataTypeName(int i) => this.recordEnumerator.Current.GetDataTypeName(i);

    public DateTime GetDateTime(int i) => this.recordEnumerator.Current.GetDateTime(i);

    public decimal GetDecimal(int i) => this.recordEnumerator.Current.GetDecimal(i);

    public double GetDouble(int i) => this.recordEnumerator.Current.GetDouble(i);

    public Type GetFieldType(int i) => this.recordEnumerator.Current.GetFieldType(i);

    public float GetFloat(int i) => this.recordEnumerator.Current.GetFloat(i);

    public Guid GetGuid(int i) => this.recordEnumerator.Current.GetGuid(i);

    public short GetInt16(int i) => this.recordEnumerator.Current.GetInt16(i);

    public int GetInt32(int i) => this.recordEnumerator.Current.GetInt32(i);

    public long GetInt64(int i) => this.recordEnumerator.Current.GetInt64(i);

    public string GetName(int i) => this.recordEnumerator.Current.GetName(i);

    public int GetOrdinal(string name) => this.recordEnumerator.Current.GetOrdinal(name);

    public string GetString(int i) => this.recordEnumerator.Current.GetString(i);

    public object GetValue(int i) => this.recordEnumerator.Current.GetValue(i);

    public int GetValues(object[] values) => this.recordEnumerator.Current.GetValues(values);

    public bool IsDBNull(int i) => this.recordEnumerator.Current.IsDBNull(i);

    public void Dispose() => this.Close();

    private void InitSchema(IDataRecord record)
    {
        this.FieldCount = record.FieldCount;
        // An empty DataTable's reader gives a schema table with the standard schema columns and no
        // rows; the loop then adds one row per field, filling only ColumnName and DataType.
        this.schemaTable = new DataTable().CreateDataReader().GetSchemaTable();
        for (int index = 0; index < this.FieldCount; index++)
        {
            DataRow row = this.schemaTable.NewRow();
            // The type comes from the runtime value; a DBNull or null in the first record falls
            // back to the record's declared field type.
            object value = record.GetValue(index);
            Type t = value == null || value is DBNull ? record.GetFieldType(index) : value.GetType();
            row["ColumnName"] = record.GetName(index);
            row["DataType"] = t;
            this.schemaTable.Rows.Add(row);
        }
    }
}
