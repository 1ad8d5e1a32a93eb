/*
 * Holds metric samples as in-memory data records and declares the contracts that monitors,
 * providers, binders and views use to pass those samples around. MetricData wraps one
 * MetricDataRecord and returns that record as its only item when enumerated. The record is built
 * from a list of convertible values or copied from another IDataRecord. MetricDataRecord keeps the
 * values in a list and answers each typed IDataRecord getter by converting the stored value
 * through IConvertible. Mark only counts calls to SomeMethod.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
namespace Obfuscation
{
	public class Mark
	{
		internal int shouldBeObfuscated = 0;
		public void SomeMethod()
		{
			shouldBeObfuscated++;
		}
	}
}
namespace Devart.SytaTor.Monitor
{
	public class MetricData : IMetricData, System.Collections.Generic.IEnumerable<System.Data.IDataRecord>, System.Collections.IEnumerable
	{
		public string MetricId
		{
			get;
			private set;
		}

		/// <summary>
		/// The single record this instance yields; it is created with a null schema, so GetName
		/// falls back to generated column names.
		/// </summary>
		private readonly MetricDataRecord record;

		public System.ComponentModel.PropertyDescriptorCollection DataSchema => throw new System.NotImplementedException();
		/// <summary>
		/// Always false, because enumeration yields one record even when that record has no fields.
		/// </summary>
		public bool IsEmpty => false;

		public MetricData(string metricId, params IConvertible[] data)
		{
			MetricId = metricId;
			// The length only sets the list's starting capacity; values are appended in argument
			// order, so three arguments give FieldCount 3.
			record = new MetricDataRecord(null, data.Length);
			foreach (IConvertible p in data)
			{
				record.Add(p);
			}
		}

		public MetricData(string metricId, IDataRecord record)
		{
			MetricId = metricId;
			// Copies the source values at construction, so later changes to the source record are
			// not seen here.
			this.record = new MetricDataRecord(
				null,
				record);
		}

		public System.Collections.Generic.IEnumerator<IDataRecord> GetEnumerator()
		{
			return GetEnumerable().GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		System.Collections.Generic.IEnumerable<IDataRecord> GetEnumerable()
		{
			yield return record;
		}
	}
	public class MetricDataRecord : IDataRecord
	{
		public System.ComponentModel.PropertyDescriptorCollection DataSchema { get; private set; }
		/// <summary>
		/// Field values by ordinal; FieldCount and every getter read this list.
		/// </summary>
		System.Collections.Generic.List<IConvertible> data;

		public int FieldCount => data.Count;
		public object this[string name] => GetValue(GetOrdinal(name));
		public object this[int i] => GetValue(i);

		public MetricDataRecord(PropertyDescriptorCollection dataSchema, IDataRecord record) : this(dataSchema, record.FieldCount)
		{
			for (int i = 0; i < record.FieldCount; i++)
			{
				// Every value must implement IConvertible, or the cast throws
				// InvalidCastException.
				data.Add((IConvertible)record.GetValue(i));
			}
		}
		/// <summary>
		/// fieldCount is only the initial capacity; the record has no fields until Add is called.
		/// </summary>
		public MetricDataRecord(PropertyDescriptorCollection dataSchema, int fieldCount = 5)
		{
			DataSchema = dataSchema;
			this.data = new System.Collections.Generic.List<IConvertible>(fieldCount);
		}

		/// <summary>
		/// Typed getters convert the stored value with a null format provider, which built-in types
		/// treat as the current culture; an out-of-range ordinal throws from the list.
		/// </summary>
		public bool GetBoolean(int i) => GetConvertible(i).ToBoolean(null);
		public byte GetByte(int i) => GetConvertible(i).ToByte(null);

		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			throw new NotImplementedException();
		}

		public char GetChar(int i) => GetConvertible(i).ToChar(null);

		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			throw new NotImplementedException();
		}

		public IDataReader GetData(int i)
		{
			throw new NotImplementedException();
		}

		public string GetDataTypeName(int i) => GetFieldType(i).Name;
		public DateTime GetDateTime(int i) => GetConvertible(i).ToDateTime(null);
		public decimal GetDecimal(int i) => GetConvertible(i).ToDecimal(null);

		public double GetDouble(int i) => GetConvertible(i).ToDouble(null);
		/// <summary>
		/// Reports the runtime type of the stored value rather than a schema type, so
		/// GetDataTypeName gives Int32 for a stored int.
		/// </summary>
		public Type GetFieldType(int i) => GetConvertible(i).GetType();

		/// <summary>
		/// Converts through double and then narrows, so a stored 1.1m becomes the float nearest to
		/// 1.1.
		/// </summary>
		public float GetFloat(int i) => (float)GetConvertible(i).ToDouble(null);

		/// <summary>
		/// Parses the value's string form, so a stored Guid or Guid-shaped text works and any other
		/// text throws FormatException.
		/// </summary>
		public Guid GetGuid(int i) => Guid.Parse(GetString(i));

		public short GetInt16(int i) => GetConvertible(i).ToInt16(null);

		public int GetInt32(int i) => GetConvertible(i).ToInt32(null);

		public long GetInt64(int i) => GetConvertible(i).ToInt64(null);

		/// <summary>
		/// Without a schema the name is built from the ordinal, for example column2 for i = 2.
		/// </summary>
		public string GetName(int i)
		{
			if (DataSchema == null)
			{
				return $"column{i}";
			}
			return DataSchema[i].Name;
		}

		/// <summary>
		/// Linear, case-sensitive search of the schema names; returns -1 when there is no schema or
		/// no match.
		/// </summary>
		public int GetOrdinal(string name)
		{
			if (DataSchema != null)
			{
				for (int i = 0; i < DataSchema.Count; i++)
				{
					if (DataSchema[i].Name == name)
					{
						return i;
					}
				}
			}

			return -1;
		}

		public string GetString(int i) => GetConvertible(i).ToString(null);
		public object GetValue(int i) => GetConvertible(i);

		/// <summary>
		/// Fills only as many slots as both the array and the record have: a 3-slot array and 5
		/// fields copy 3 values and return 3.
		/// </summary>
		public int GetValues(object[] values)
		{
			int i = 0;
			for (; i < values.Length && i < data.Count; i++)
			{
				values[i] = GetValue(i);
			}
			return i;
		}

		/// <summary>
		/// Stored values are never reported as null.
		/// </summary>
		public bool IsDBNull(int i)
		{
			return false;
		}

		/// <summary>
		/// Appends at the next ordinal, which equals FieldCount before the call.
		/// </summary>
		public void Add(IConvertible value)
		{
			this.data.Add(value);
		}

		protected IConvertible GetConvertible(int i)
        {
			return this.data[i];
        }
	}
	public interface IMetricData : System.Collections.Generic.IEnumerable<IDataRecord>
	{
		System.ComponentModel.PropertyDescriptorCollection DataSchema { get; }
		bool IsEmpty { get; }
		string MetricId { get; }
	}
	public interface IMetricDataMonitor : System.IDisposable
	{
		void StartMonitoring(string metricId, int interval);
	}
	public interface IMetricDataRequestListener
	{
		Task UpdateMetricData(string metricId);
	}
	public interface IPerformanceDataProvider
	{
		IMetricData GetMetricData(string metricId);
	}
}
namespace Devart.SytaTor.Monitor.Client
{
	public interface IDataBinderGroupItemLink : IMetricDataBinder
	{
		int Index { get; }
		void Resolve(IMetricDataBinder binderGroup);
	}
	public interface IErrorDataBinder
	{
		string ErrorMessage { get; }
		object ErrorValue { get; }
	}
	public interface ILineChartMetricView : IMetricView
	{
		object MaxY { get; set; }
	}
	public interface IMetricDataBinder
	{
		object Data { get; }
		IMetricDataBinder Group { get; set; }
		void BeginUpdate(IMetricData data);
		bool Update(IDataRecord record);
		void EndUpdate(IMetricData data);
		void Update(IMetricData data);
	}
	public interface IMetricDataBinderGroup : IMetricDataBinder
	{
		System.Collections.Generic.IReadOnlyList<IMetricDataBinder> Items { get; }
		void Add(IMetricDataBinder dataBinder);
	}
	public interface IMetricDataUpdatedEventArgs
	{
		bool Overwrite { get; set; }
	}
	public interface IMetricView
	{
		event System.EventHandler Changed;

		object Data { get; }
		System.Drawing.Size MinSize { get; }
		string MetricId { get; set; }
		string Name { get; }
		IMetricView Parent { get; set; }
		object Title { get; set; }
		event System.EventHandler<IMetricDataUpdatedEventArgs> DataUpdated;
		IMetricViewAction GetAction(int id);

		System.Collections.Generic.IEnumerable<IDataBinderGroupItemLink> GetPropertyLinks();

		void SetAction(IMetricViewAction action);

		void Update();
	}
	public interface IMetricViewAction
	{
		int Id { get; }
		System.Action<IMetricView, IMetricViewActionArguments> Handler { get; }
	}
	public interface IMetricViewControl
	{
		IMetricView View { get; set; }
	}
	public interface ITransposableDataBinderGroup : IMetricDataBinderGroup, IMetricDataBinder
	{
		System.Func<IMetricDataBinder> CreateItemMethod { get; set; }
		int KeyColumn { get; set; }
	}
}
