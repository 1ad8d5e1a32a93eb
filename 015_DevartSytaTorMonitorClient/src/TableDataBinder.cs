using System.ComponentModel;
using System.Data;

namespace Devart.SytaTor.Monitor.Client
{
	public class TableDataBinder : MetricDataBinder
	{
		private MetricDataTable _table;
		private int _rowIndex;

		public IDataRecord GetRecord(int index)
		{
			if (index < 0 || index >= _table.Count)
				return null;
			return _table[index];
		}

		/// <summary>
		/// The table is created when the schema first arrives and reused; each pass rewrites rows
		/// from index 0.
		/// </summary>
		public override void BeginUpdate(IMetricData data)
		{
			if (_table == null || _table.GetItemProperties(null) == null)
				_table = new MetricDataTable(data.DataSchema);
			_rowIndex = 0;
		}

		/// <summary>
		/// Rows left over from a longer earlier pass are removed.
		/// </summary>
		public override void EndUpdate(IMetricData data)
		{
			while (_table.Count > _rowIndex)
				_table.RemoveAt(_rowIndex);
			Data = _table;
			base.EndUpdate(data);
		}

		/// <summary>
		/// Overwrites rows in place.
		/// </summary>
		public override bool Update(IDataRecord record)
		{
			if (_table.Count <= _rowIndex)
				_table.Add(record);
			else
				_table[_rowIndex] = record;
			_rowIndex++;
			// Always false, so the chain keeps feeding this binder every record.
			return false;
		}

		/// <summary>
		/// ITypedList supplies the data schema as columns, since IDataRecord rows carry no bindable
		/// properties.
		/// </summary>
		class MetricDataTable : BindingList<IDataRecord>, ITypedList
		{
			private readonly PropertyDescriptorCollection _schema;

			public MetricDataTable(PropertyDescriptorCollection schema)
			{
				_schema = schema;
			}

			public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
			{
				return _schema;
			}

			public string GetListName(PropertyDescriptor[] listAccessors)
			{
				return string.Empty;
			}
		}
	}
}
