/*
 * Runs a set of metric data binders over a stream of records. BeginUpdate and EndUpdate are
 * forwarded to every binder around the stream. Update feeds each record only to binders still
 * pending, and a binder that returns true is skipped for the remaining records.
 */
using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.Monitor.Client
{
	internal class MetricDataBinderChain
	{
		private IEnumerable<IMetricDataBinder> _allItems;
		private List<IMetricDataBinder> _filteredItems;

		public MetricDataBinderChain(IEnumerable<IMetricDataBinder> items)
		{
			_allItems = items;
			_filteredItems = new List<IMetricDataBinder>(items);
		}

		public MetricDataBinderChain(params IMetricDataBinder[] items)
			: this((IEnumerable<IMetricDataBinder>)items)
		{ }

		public void BeginUpdate(IMetricData data)
		{
			foreach (IMetricDataBinder item in _allItems)
				item.BeginUpdate(data);
		}

		public void EndUpdate(IMetricData data)
		{
			foreach (IMetricDataBinder item in _allItems)
				item.EndUpdate(data);
		}

		public bool Update(IDataRecord record)
		{
			if (_filteredItems.Count == 0)
				return true;
			bool updated = true;
			for (int i = 0; i < _filteredItems.Count; i++)
			{
				IMetricDataBinder item = _filteredItems[i];
				if (item != null)
				{
					// Finished binders are set to null rather than removed, which keeps the
					// indexes stable during the loop.
					if (item.Update(record))
						_filteredItems[i] = null;
					else
						updated = false;
				}
			}
			// True only when no binder is still pending. For example, with two binders where one
			// returns false, the result is false and that binder gets the next record.
			return updated;
		}
	}
}
