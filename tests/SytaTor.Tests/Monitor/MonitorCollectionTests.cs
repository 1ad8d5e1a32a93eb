using System.Collections.Concurrent;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Client;
using GALBETRO;
using Xunit;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// The monitor's controller collects the metrics of 014's definitions from the
	/// SQL Server stand-in and publishes them; grid metrics are read on request.
	/// </summary>
	[Collection("ServiceManager")]
	public class MonitorCollectionTests
	{
		private static readonly string[] TickedMetrics =
		{
			"PMID_CPU_UTIL_SERVER", "PMID_CPU_UTIL_TOTAL", "PMID_STATS_COUNTERS", "PMID_TRANSACTIONS", "PMID_WAIT_TASKS",
			"PMID_CONNECTIONS", "PMID_DEADLOCKS", "PMID_RAM_UTIL", "PMID_DATA_ACCESS", "PMID_HDD_UTIL_TOTAL", "PMID_SERVER_INFO"
		};

		private static readonly string[] RequestedMetrics =
		{
			"PMID_HDD_UTIL_DATABASES", "PMID_DATABASES", "PMID_WAIT_STATS", "PMID_EXPENSIVE_QUERIES", "PMID_SESSIONS", "PMID_BACKUP_HISTORY"
		};

		[Fact]
		public void StartedMonitorPublishesTheCollectedMetricsUntilStopped()
		{
			string dataFile = MonitorFiles.CopyStandIn("monitor.standin");
			MonitorHost.Run(() =>
			{
				var controller = new PerformanceMonitorController(ServiceManager.GetContainer(Constants.SqlProviderId), MonitorFiles.Connect(dataFile));
				var received = new ConcurrentDictionary<string, IMetricData>();
				bool stopped = false;
				controller.Events.GetEvent<MetricDataMonitorEvent>().Subscribe(e => received[e.Value.MetricId] = e.Value);
				controller.Events.GetEvent<MonitorStoppedEvent>().Subscribe(e => stopped = true);

				controller.Start();
				try
				{
					Assert.True(MonitorFiles.WaitFor(() => received.ContainsKey("PMID_WAIT_TASKS")));
					Assert.Equal(7, received["PMID_WAIT_TASKS"].Single().GetInt32(0));

					// Every ticked metric's query runs at once and again a second later.
					Assert.True(MonitorFiles.WaitFor(() => MonitorFiles.CountInLog(dataFile, "/* PMID_TRANSACTIONS */") >= 2));
					foreach (string metricId in TickedMetrics)
					{
						Assert.True(MonitorFiles.CountInLog(dataFile, "/* " + metricId + " */") >= 1, metricId);
					}
					Assert.Contains("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED", MonitorFiles.ReadLog(dataFile));
					foreach (string metricId in RequestedMetrics)
					{
						Assert.Equal(0, MonitorFiles.CountInLog(dataFile, "/* " + metricId + " */"));
					}
				}
				finally
				{
					controller.Stop();
				}
				Assert.True(stopped);

				// Started again after the stop, it collects and publishes anew.
				received.Clear();
				controller.Start();
				try
				{
					Assert.True(MonitorFiles.WaitFor(() => received.ContainsKey("PMID_WAIT_TASKS")));
				}
				finally
				{
					controller.Stop();
				}
			});
		}

		[Fact]
		public void RequestedGridMetricIsReadAndPublished()
		{
			string dataFile = MonitorFiles.CopyStandIn("monitor.standin");
			MonitorHost.Run(() =>
			{
				var controller = new PerformanceMonitorController(ServiceManager.GetContainer(Constants.SqlProviderId), MonitorFiles.Connect(dataFile));
				var received = new ConcurrentDictionary<string, IMetricData>();
				controller.Events.GetEvent<MetricDataMonitorEvent>().Subscribe(e =>
				{
					if (e.Value != null)
					{
						received[e.Value.MetricId] = e.Value;
					}
				});
				controller.Start();
				try
				{
					controller.UpdateMetric("PMID_DATABASES");
					Assert.True(MonitorFiles.WaitFor(() => received.ContainsKey("PMID_DATABASES")));

					var table = new TableDataBinder();
					table.Update(received["PMID_DATABASES"]);
					Assert.Equal(new[] { "master", "Shop" }, new[] { table.GetRecord(0).GetString(0), table.GetRecord(1).GetString(0) });
					Assert.Equal("Recovery Model", table.GetRecord(0).GetName(2));
					Assert.Equal(1, MonitorFiles.CountInLog(dataFile, "/* PMID_DATABASES */"));
				}
				finally
				{
					controller.Stop();
				}
			});
		}
	}
}
