using System;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.Monitor;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// MetricDataMonitor class
	/// </summary>
	public class MetricDataMonitor : IMetricDataMonitor
	{
		private readonly IPerformanceDataProvider dataProvider;
		private CancellationTokenSource cancellationTokenSource;
		private readonly IEventAggregator events;

		/// <summary>
		/// Initializes a new instance of the MetricDataMonitor class.
		/// </summary>
		/// <param name="dataProvider">The data provider.</param>
		/// <param name="events">The event aggregator.</param>
		public MetricDataMonitor(IPerformanceDataProvider dataProvider, IEventAggregator events)
		{
			this.dataProvider = dataProvider;
			this.events = events;
		}

		/// <summary>
		/// Starts the monitoring.
		/// </summary>
		/// <param name="metricId">The metric id.</param>
		/// <param name="interval">The interval.</param>
		public void StartMonitoring(string metricId, int interval)
		{
			// One token source is shared, so a single Dispose stops every loop started by this
			// monitor.
			if (cancellationTokenSource == null)
				cancellationTokenSource = new CancellationTokenSource();

			Task.Factory.StartNew(() =>
				Subscribe(metricId, interval, cancellationTokenSource.Token));
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public void Dispose()
		{
			if (cancellationTokenSource != null)
			{
				cancellationTokenSource.Cancel();
				cancellationTokenSource.Dispose();
			}
		}

		/// <summary>
		/// Runs on a pool thread until cancellation, and each iteration blocks that thread.
		/// Cancellation is checked again after the fetch so results are not published after
		/// Dispose.
		/// </summary>
		private void Subscribe(string metricId, int interval, CancellationToken cancellationToken)
		{
			while (!cancellationToken.IsCancellationRequested)
			{
				var data = dataProvider.GetMetricData(metricId);

				if (cancellationToken.IsCancellationRequested)
					break;

				if (data != null)
					Publish(data);

				// With no data, the loop retries after 250 ms instead of waiting the full
				// interval.
				if (data != null)
					Thread.Sleep(interval);
				else
					Thread.Sleep(250);
			}
		}

		/// <summary>
		/// Publishes the specified metric.
		/// </summary>
		/// <param name="metric">The metric.</param>
		private void Publish(IMetricData metric)
		{
			events.GetEvent<MetricDataMonitorEvent>().Publish(new EventArgs<IMetricData>(metric));
		}
	}
}
