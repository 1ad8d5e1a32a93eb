using System.Data;
using System.Collections.Generic;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Client;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// MetricDataBinderGroup class
	/// </summary>
	public class MetricDataBinderGroup : MetricDataBinder, IMetricDataBinderGroup, IEnumerable<IMetricDataBinder>
	{
		private readonly List<IMetricDataBinder> items;

		private MetricDataBinderChain transformer;

		/// <summary>
		/// Initializes a new instance of the MetricDataBinderGroup class.
		/// </summary>
		public MetricDataBinderGroup()
		{
			items = new List<IMetricDataBinder>();
		}

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <value>The items.</value>
		public IReadOnlyList<IMetricDataBinder> Items
		{
			get { return items; }
		}

		/// <summary>
		/// Adds the specified metric.
		/// </summary>
		/// <param name="metric">The metric.</param>
		public void Add(IMetricDataBinder metric)
		{
			// Children point back to this group, so their own Update(IMetricData) calls go through
			// the group rather than reading rows themselves.
			metric.Group = this;
			items.Add(metric);
		}

		/// <summary>
		/// Enumerates the items in the order they were added (so a group can be written with a
		/// collection initializer).
		/// </summary>
		public IEnumerator<IMetricDataBinder> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Begins the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void BeginUpdate(IMetricData data)
		{
			// A new transformer is built for each update so that it reflects the current items.
			transformer = new MetricDataBinderChain(items);
			transformer.BeginUpdate(data);
		}

		/// <summary>
		/// Ends the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void EndUpdate(IMetricData data)
		{
			transformer.EndUpdate(data);
			transformer = null;
			base.EndUpdate(data);
		}

		/// <summary>
		/// Updates the data by the specified data record.
		/// </summary>
		/// <param name="record">The data record.</param>
		public override bool Update(IDataRecord record)
		{
			// The group is complete only when the transformer reports that all its items are done.
			return transformer.Update(record);
		}
	}
}
