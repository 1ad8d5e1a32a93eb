namespace Devart.SytaTor.Monitor.Server;

using global::System;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Threading;

/// <summary>
/// Represents an implementation of the <see cref="PropertyDescriptor"/> class, supporting access to items via metric data records
/// </summary>
internal class MetricRecordPropertyDescriptor : PropertyDescriptor
{
    /// <summary>
    /// Read-only descriptor that gets a field from an IDataRecord by its position.
    /// </summary>
    private Type propertyType;
    private int index;

    /// <summary>
    /// Initializes a new instance of the <see cref="MetricRecordPropertyDescriptor"/> class
    /// </summary>
    /// <param name="name">Property name</param>
    /// <param name="type">Value type</param>
    /// <param name="index">Record index</param>
    public MetricRecordPropertyDescriptor(string name, Type type, int index) : base(name, null)
    {
        this.propertyType = type;
        this.index = index;
    }

    /// <inheritdoc/>
    /// <returns>Uninitialized in this class</returns>
    public override Type ComponentType => null;

    /// <inheritdoc/>
    public override bool IsReadOnly => true;

    /// <inheritdoc/>
    public override Type PropertyType => this.propertyType;

    /// <inheritdoc/>
    public override bool CanResetValue(object component) => false;

    /// <inheritdoc/>
    public override object GetValue(object component) => ((IDataRecord)component).GetValue(this.index);

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException">The operation is not supported.</exception>
    public override void ResetValue(object component) { throw new NotSupportedException(); }

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException">The operation is not supported.</exception>
    public override void SetValue(object component, object value) { throw new NotSupportedException(); }

    /// <inheritdoc/>
    /// <exception cref="NotSupportedException">The operation is not supported.</exception>
    public override bool ShouldSerializeValue(object component) { throw new NotSupportedException(); }
}
