using System.Data;
using System.Collections.Generic;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Client;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// MetricDataBinderGroup class
	/// </summary>
	public class MetricDataBinderGroup : MetricDataBinder, IMetricDataBinderGroup
	{
		private readonly List<IMetricDataBinder> items;

		private SingleDataRecord.CompositeTransformer transformer;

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
		/// Begins the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void BeginUpdate(IMetricData data)
		{
			// A new transformer is built for each update so that it reflects the current items.
			transformer = new SingleDataRecord.CompositeTransformer(items);
			transformer.SubscribeTransforms(data);
		}

		/// <summary>
		/// Ends the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void EndUpdate(IMetricData data)
		{
			transformer.FinalizeTransforms(data);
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
			return transformer.Invoke(record);
		}
	}
}
