/*
 * Drives performance monitoring for one data connection. Start resolves a collecting service from
 * the container, loads every embedded XML metric definition into it and starts it. It then creates
 * eleven monitors that poll that same service, cast to a data provider, and publish through the
 * controller's own event aggregator. UpdateMetric forces one metric to refresh, and Stop announces
 * the stop, then disposes the service and the monitors. One service object is used under three
 * interfaces, so the container must return a type that implements all of them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Devart.SytaTor;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Client;
using Devart.SytaTor.Monitor.Server;
using Devart.Shell;

namespace GALBETRO
{
	class PerformanceMonitorController
	{
		readonly IIocContainer _container;
		IPerformanceDataProvider _performanceDataProvider;
		IPerformanceDataCollectingService _performanceDataCollectingService;
		IList<IMetricDataMonitor> _metricDataMonitors;
		IMetricDataRequestListener _providerListener;
		IDataConnectionSupport _dataConnection;
		IEventAggregator _eventAggregator;
		/// <summary>
		/// Holds the ids whose refresh is under way; a repeat request for such an id returns at
		/// once rather than queuing.
		/// </summary>
		readonly HashSet<string> _updatingMetrics = new HashSet<string>();

		public PerformanceMonitorController(IIocContainer iocContainer, IDataConnectionSupport dataConnection)
		{
			this._container = iocContainer;
			DataConnection = dataConnection;
			Events = new EventAggregator();
		}

		public IDataConnectionSupport DataConnection {
			get => _dataConnection;
			private set => _dataConnection = value;
		}

		public IEventAggregator Events {
			get => _eventAggregator;
			private set => _eventAggregator = value;
		}

		/// <summary>
		/// Order matters: StartMonitors casts the service that StartCollecting has just created.
		/// </summary>
		public void Start()
		{
			StartCollecting(DataConnection);
			StartMonitors();
		}

		public void Stop()
		{
			// Subscribers are told of the stop before the service and monitors are disposed.
			Events.GetEvent<MonitorStoppedEvent>().Publish(new EventArgs<bool>(false));
			_performanceDataCollectingService?.Dispose();
			if (_metricDataMonitors is not null) {
				foreach (IMetricDataMonitor metricDataMonitor in _metricDataMonitors) {
					metricDataMonitor.Dispose();
				}

				_metricDataMonitors.Clear();
			}
		}

		/// <summary>
		/// Because the method is async void, no exception can reach a caller, so failures in the
		/// refresh or the read go to the shell's handler. Before Start, _providerListener is null
		/// and the failure is handled the same way. The finally frees the id for later requests.
		/// </summary>
		public async void UpdateMetric(string metricId)
		{
			if (!_updatingMetrics.Add(metricId)) return;
			try {
				try {
					await _providerListener.UpdateMetricData(metricId);
					IMetricData metricData = _performanceDataProvider.GetMetricData(metricId);
					Events.GetEvent<MetricDataMonitorEvent>().Publish(new EventArgs<IMetricData>(metricData));
				} catch (Exception e) {
					ServiceManager.HandleException(this, e);
				}
			} finally {
				_updatingMetrics.Remove(metricId);
			}
		}

		void LoadMetrics()
		{
			LoadEmbeddedMetrics();
		}

		void LoadEmbeddedMetrics()
		{
			Assembly currentAssembly = this.GetType().Assembly;
			foreach (string resourceName in currentAssembly.GetManifestResourceNames()) {
				// The test is only the plain suffix "xml", and each matching stream goes to the
				// current collecting service.
				if (resourceName.EndsWith("xml")) {
					_performanceDataCollectingService.LoadMetric(currentAssembly.GetManifestResourceStream(resourceName));
				}
			}
		}

		void StartCollecting(IDataConnectionSupport dataConnection)
		{
			// On a restart the existing service is disposed and a new one takes its place, since a
			// disposed service already holds its metrics.
			if (_performanceDataCollectingService is not null) {
				_performanceDataCollectingService.Dispose();
			}
			// The connection is passed as a resolve argument, and the same instance also serves as
			// the request listener.
			_performanceDataCollectingService = this._container.Resolve<IPerformanceDataCollectingService>(dataConnection);
			_providerListener = (IMetricDataRequestListener)_performanceDataCollectingService;

			// Definitions go into the new service before it is started.
			LoadMetrics();
			_performanceDataCollectingService.Start();
		}

		void StartMonitors()
		{
			_performanceDataProvider = (IPerformanceDataProvider)_performanceDataCollectingService;
			_metricDataMonitors = new List<IMetricDataMonitor>();

			MetricDataMonitor metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			// Interval arguments are 1000 for most ids, 60000 for the total CPU id and 600000 for
			// server info.
			metricDataMonitor.StartMonitoring("PMID_CPU_UTIL_SERVER", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_CPU_UTIL_TOTAL", 60000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_STATS_COUNTERS", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_TRANSACTIONS", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_WAIT_TASKS", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_CONNECTIONS", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_DEADLOCKS", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_RAM_UTIL", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_DATA_ACCESS", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_HDD_UTIL_TOTAL", 1000);
			_metricDataMonitors.Add(metricDataMonitor);

			metricDataMonitor = new MetricDataMonitor(_performanceDataProvider, Events);
			metricDataMonitor.StartMonitoring("PMID_SERVER_INFO", 600000);
			_metricDataMonitors.Add(metricDataMonitor);
		}
	}
}
