/*
 * Exposes each trace column to a grid as a read-only property descriptor. The grid's row objects
 * are plain int indexes. GetValue casts the component to int and asks the shared TraceRowFetcher
 * for the value at the column's position. The fetcher keeps the last loaded row, so reading
 * several cells of one row loads it from TraceDataSource only once.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System;
    using System.ComponentModel;

    /// <summary>
    ///     Represents a column for grid control.
    /// </summary>
    internal class TraceColumnDescriptor : PropertyDescriptor
    {
        private readonly TraceRowFetcher fetcher;

        /// <summary>
        /// Position of the column in the data source's table. TraceRow.GetValue uses it as the
        /// position among the row's values.
        /// </summary>
        private int columnId;

        private string caption;

        private string name;

        private Type type;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceColumnDescriptor"/> class.
        /// </summary>
        /// <param name="dataFetcher">The data fetcher.</param>
        /// <param name="id">The column identifier.</param>
        /// <param name="name">The column name.</param>
        /// <param name="caption">The column caption.</param>
        /// <param name="type">The column type.</param>
        public TraceColumnDescriptor(TraceRowFetcher dataFetcher, int id, string name, string caption, Type type)
            : base(name, null)
        {
            this.name = name;
            this.caption = caption;
            this.type = type;
            fetcher = dataFetcher;
            columnId = id;
        }

        public override string DisplayName
        {
            get
            {
                return caption;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return type;
            }
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(TraceDataSource);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public override bool SupportsChangeEvents
        {
            get
            {
                return false;
            }
        }

        public override object GetValue(object component)
        {
            // A component that is not a boxed int throws InvalidCastException.
            return fetcher.FetchValue((int)component, columnId);
        }

        /// <summary>
        /// Writes are ignored, in line with IsReadOnly returning true.
        /// </summary>
        public override void SetValue(object component, object value)
        {
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }

    internal class TraceRowFetcher
    {
        private readonly TraceDataSource source;

        /// <summary>
        /// Only the last requested row is kept, so alternating between two rows reloads each one
        /// every time.
        /// </summary>
        private TraceRow cachedRow;

        public TraceRowFetcher(TraceDataSource standardSource)
        {
            source = standardSource;
        }

        public object FetchValue(int recordId, int columnId)
        {
            // On a cache miss, GetRow reads the stored record and parses its XML again.
            if (cachedRow == null || cachedRow.GetIndex() != recordId)
            {
                cachedRow = source.GetRow(recordId);
            }
            return cachedRow.GetValue(columnId);
        }
    }
}
