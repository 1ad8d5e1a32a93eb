/*
 * Builds the performance data collecting service from the SQL Server container for a connection on
 * a copied data file. It loads metric definitions from the Metrics source folder and reads results
 * back through the same object, cast to IPerformanceDataProvider and IMetricDataRequestListener.
 * LoadMetrics comes before Start and before any request, because the service only knows the
 * definitions it has loaded. One test covers a ticked definition whose three raw rows become one
 * stored record per tick. The other covers a definition that is collected only when asked for.
 */
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Server;
using Xunit;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// Metric definitions read from a folder (IPerformanceDataCollectingService.LoadMetrics)
	/// are collected from the SQL Server stand-in into the storages they name.
	/// </summary>
	[Collection("ServiceManager")]
	public class MonitorDefinitionTests
	{
		/// <summary>
		/// Passes the connection's support object to Resolve, so each test gets its own service
		/// bound to its own data file.
		/// </summary>
		private static IPerformanceDataCollectingService CreateService(string dataFile)
		{
			IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, MonitorFiles.ConnectionString(dataFile))).ConnectionSupport;
			return ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IPerformanceDataCollectingService>(connection);
		}

		[Fact]
		public void TransposeAndCircularStoreOneRecordOfTheThreeRowsPerTick()
		{
			string dataFile = MonitorFiles.CopyStandIn("folder.standin");
			MonitorHost.Run(() =>
			{
				IPerformanceDataCollectingService service = CreateService(dataFile);
				service.LoadMetrics(MonitorFiles.Source("Metrics"));
				service.Start();
				try
				{
					IPerformanceDataProvider provider = (IPerformanceDataProvider)service;
					// Two stored records mean at least two ticks have run; before the first tick
					// the null-conditional gives null, and null >= 2 is false, so the wait keeps
					// polling.
					Assert.True(MonitorFiles.WaitFor(() => provider.GetMetricData("PMID_TEST_COUNTERS")?.Count() >= 2));

					IMetricData data = provider.GetMetricData("PMID_TEST_COUNTERS");
					Assert.Equal("PMID_TEST_COUNTERS", data.MetricId);
					// The three rows read per tick become three columns, so the schema has three
					// entries.
					Assert.Equal(3, data.DataSchema.Count);
					foreach (System.Data.IDataRecord record in data)
					{
						Assert.Equal(3, record.FieldCount);
						// Every record holds 500, 40 and 3 in that column order, so each tick
						// turned the same three rows into one record.
						Assert.Equal(new long[] { 500, 40, 3 }, Enumerable.Range(0, 3).Select(i => record.GetInt64(i)).ToArray());
					}
					string log = MonitorFiles.ReadLog(dataFile);
					Assert.Contains("/* PMID_TEST_COUNTERS */", log);
					Assert.Contains("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED", log);
					// A definition without an interval is collected only on request.
					Assert.DoesNotContain("/* PMID_TEST_SERVER */", log);
				}
				finally
				{
					// Dispose ends the collection; the test makes no separate stop call.
					service.Dispose();
				}
			});
		}

		[Fact]
		public void DefinitionWithoutIntervalIsReadOnRequestOnly()
		{
			string dataFile = MonitorFiles.CopyStandIn("folder.standin");
			MonitorHost.Run(() =>
			{
				IPerformanceDataCollectingService service = CreateService(dataFile);
				service.LoadMetrics(MonitorFiles.Source("Metrics"));
				IPerformanceDataProvider provider = (IPerformanceDataProvider)service;

				// Before any request, the on-request metric has no data at all rather than an
				// empty set.
				Assert.Null(provider.GetMetricData("PMID_TEST_SERVER"));
				// An unknown metric id gets a null task instead of a failing one, so a caller must
				// check it before waiting.
				Assert.Null(((IMetricDataRequestListener)service).UpdateMetricData("PMID_NO_SUCH_METRIC"));
				((IMetricDataRequestListener)service).UpdateMetricData("PMID_TEST_SERVER").Wait();

				IMetricData data = provider.GetMetricData("PMID_TEST_SERVER");
				// Column names come from the definition, name first and then value.
				Assert.Equal(new[] { "name", "value" }, data.DataSchema.Cast<System.ComponentModel.PropertyDescriptor>().Select(p => p.Name).ToArray());
				Assert.Equal(new[] { "max degree of parallelism", "cost threshold for parallelism" }, data.Select(r => r.GetString(0)).ToArray());
				// The last row's second column reads 50 as an Int32.
				Assert.Equal(50, data.Last().GetInt32(1));
			});
		}
	}
}
