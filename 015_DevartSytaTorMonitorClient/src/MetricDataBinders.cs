/*
 * Fans metric update calls out to a group of binders: BeginUpdate and EndUpdate reach every
 * binder, while Update passes each record only to binders that have not yet finished.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.Monitor;

namespace Devart.SytaTor.Monitor.Client
{
	class MetricDataBinders
	{
		IEnumerable<IMetricDataBinder> binders;
		/// <summary>
		/// Finished binders become null slots instead of being removed, so indices stay stable
		/// during the loop.
		/// </summary>
		List<IMetricDataBinder> pendingBinders;
		public MetricDataBinders(IEnumerable<IMetricDataBinder> items)
		{
			binders = items;
			pendingBinders = new List<IMetricDataBinder>(items);
		}

		public MetricDataBinders(params IMetricDataBinder[] items)
			: this((IEnumerable<IMetricDataBinder>)items)
		{
		}

		public void BeginUpdate(IMetricData data)
		{
			foreach (IMetricDataBinder binder in binders) {
				binder.BeginUpdate(data);
			}
		}

		public void EndUpdate(IMetricData data)
		{
			foreach (IMetricDataBinder binder in binders) {
				binder.EndUpdate(data);
			}
		}

		public bool Update(IDataRecord record)
		{
			// Nothing refills this list, so once every binder finishes, each later call returns
			// true without calling any binder.
			if (pendingBinders.Count == 0) {
				return true;
			}
			// Example: with two pending binders, if the first returns true and the second false,
			// the first is cleared and the result is false.
			bool done = true;
			for (int index = 0; index < pendingBinders.Count; index++) {
				IMetricDataBinder binder = pendingBinders[index];
				if ((object)binder != null) {
					if (binder.Update(record)) {
						pendingBinders[index] = null;
					} else {
						done = false;
					}
				}
			}
			return done;
		}
	}
}
