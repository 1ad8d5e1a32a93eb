using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Client;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// DataDependentMetricView class
	/// </summary>
	public abstract class DataDependentMetricView : MetricView
	{
		/// <summary>
		/// Initializes a new instance of the DataDependentMetricView class.
		/// </summary>
		public DataDependentMetricView(IEventAggregator events)
			: base(events)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DataDependentMetricView class.
		/// </summary>
		public DataDependentMetricView(DataDependentMetricView view)
			: base(view)
		{
		}

		/// <summary>
		/// Updates the data.
		/// </summary>
		/// <param name="metricData">The metric data.</param>
		protected sealed override bool UpdateData(IMetricData metricData)
		{
			// This must be read before the base update runs, because the update itself fills the
			// items.
			bool initView = DataChanged();
			bool result = base.UpdateData(metricData);

			// The layout is built only once, on the first update that turns an empty transposable
			// group into one with items.
			if (initView && result)
			{
				InitView(InternalData as IMetricDataBinderGroup);
				OnChanged();
			}

			// Always reports success, whatever the base update returned.
			return true;
		}

		/// <summary>
		/// Determines whether the transposable data has no items yet.
		/// </summary>
		bool DataChanged()
		{
			var data = InternalData as ITransposableDataBinderGroup;
			// Non-transposable data never triggers a rebuild.
			return data != null && ((IMetricDataBinderGroup)data).Items.Count == 0;
		}

		/// <summary>
		/// Inits the view.
		/// </summary>
		/// <param name="dataBinder">The data binder.</param>
		protected abstract void InitView(IMetricDataBinderGroup dataBinder);
	}
}
