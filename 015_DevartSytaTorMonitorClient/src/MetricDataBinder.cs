using System.Data;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// MetricDataBinder
	/// </summary>
	public abstract class MetricDataBinder : IMetricDataBinder
	{
		private object data;

		/// <summary>
		/// Gets the data.
		/// </summary>
		/// <value>The data.</value>
		public object Data
		{
			get { return data; }
			protected set { data = value; }
		}

		/// <summary>
		/// Gets or sets the group.
		/// </summary>
		/// <value>The group.</value>
		public IMetricDataBinder Group { get; set; }

		/// <summary>
		/// Begins the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public virtual void BeginUpdate(IMetricData data)
		{
			// the default implementation does nothing
		}

		/// <summary>
		/// Updates the data by the specified data record.
		/// </summary>
		/// <param name="record">The data record.</param>
		public virtual bool Update(IDataRecord record)
		{
			return true;
		}

		/// <summary>
		/// Ends the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public virtual void EndUpdate(IMetricData data)
		{
			// the default implementation does nothing
		}

		/// <summary>
		/// Updates the specified metrics data.
		/// </summary>
		/// <param name="data">The metrics data.</param>
		public void Update(IMetricData data)
		{
			// A grouped binder never reads rows itself; the group drives it instead.
			if (Group != null)
			{
				Group.Update(data);
			}
			else
			{
				UpadateSelf(data);
			}
		}

		private void UpadateSelf(IMetricData metricData)
		{
			// EndUpdate runs in finally, so it is reached even if reading a row throws.
			BeginUpdate(metricData);

			try
			{
				foreach (IDataRecord row in metricData)
				{
					// Reading stops at the first record for which Update returns true. The
					// remaining rows are not visited.
					if (Update(row))
						break;
				}
			}
			finally
			{
				EndUpdate(metricData);
			}
		}
	}
}
