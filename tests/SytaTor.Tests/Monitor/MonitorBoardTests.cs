using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.UI.Server;
using Devart.SytaTor.Monitor.UI.WinForms;
using Devart.SytaTor.QueryProfiler;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using GALBETRO;
using Xunit;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// In the GUI host, the monitor document over the SQL Server stand-in shows its
	/// boards (tiles, charts, grids) with the collected values; activating a board or pressing F5
	/// in its grid reads its metric.
	/// </summary>
	[Collection("ServiceManager")]
	public class MonitorBoardTests
	{
		public static readonly string Screenshot = Path.Combine(Path.GetTempPath(), "sytator-monitor-overview.png");

		[Fact]
		public void DocumentShowsTheBoardsWithTheCollectedValues()
		{
			string dataFile = MonitorFiles.CopyStandIn("monitor.standin");
			MonitorGuiHost.Run(main =>
			{

				IDataConnectionSupport connection = MonitorFiles.Connect(dataFile);
				connection.Open();
				var document = new SqlMonitorDocument("Monitor - standin");
				var controller = new PerformanceMonitorController(ServiceManager.GetContainer(Constants.SqlProviderId), connection);
				int published = 0;
				controller.Events.GetEvent<Devart.SytaTor.Monitor.Client.MetricDataMonitorEvent>().Subscribe(e => { if (e.Value.MetricId == "PMID_WAIT_TASKS") published++; });
				document.Initialize(controller);
				var monitorControl = (MonitorControl)document.CreateViewControl(document.Views[0]);
				using (Form form = new Form { Size = new Size(1600, 1000), Text = document.Moniker, StartPosition = FormStartPosition.Manual, Location = Point.Empty })
				{
					monitorControl.Dock = DockStyle.Fill;
					form.Controls.Add(monitorControl);
					form.Show(main);
					try
					{
						Assert.Equal(new[] { "Overview", "Data I/O", "Databases", "Wait Stats", "Top Queries", "Sessions", "Backup History" },
							MonitorGuiHost.FindAll<TabMarkerControl>(monitorControl).Select(m => m.Text).ToArray());

						// The Waiting Tasks tile shows the file's value; the CPU chart has a series per pool.
						Label waitingTasks = MonitorGuiHost.Find<Label>(monitorControl, "lbValue_overviewWaitingTasks");
						Assert.True(MonitorGuiHost.WaitFor(() => waitingTasks.Text == "7"), waitingTasks.Text + "; queries logged: " + MonitorFiles.CountInLog(dataFile, "/* PMID_WAIT_TASKS */") + "; published: " + published + "; context: " + System.Threading.SynchronizationContext.Current);
						ChartControl cpuChart = MonitorGuiHost.Find<ChartControl>(monitorControl, "chartControl_cpuUtilChartGroup");
						Assert.True(MonitorGuiHost.WaitFor(() => cpuChart.Series.Count == 2));
						Assert.Equal(new[] { "default", "internal" }, cpuChart.Series.Select(s => s.Name).ToArray());
						Label transactions = MonitorGuiHost.Find<Label>(monitorControl, "lbValue_overviewTransactions");
						Assert.True(MonitorGuiHost.WaitFor(() => transactions.Text == "30"), transactions.Text);
						Label connections = MonitorGuiHost.Find<Label>(monitorControl, "lbValue_overviewConnections");
						Assert.True(MonitorGuiHost.WaitFor(() => connections.Text == "12/40"), connections.Text);

						// The drive selector lists all disks and each drive; choosing C: shows its read latency.
						ComboBox drives = MonitorGuiHost.Find<ComboBox>(monitorControl, "cbSelector_hddChartGroup");
						Assert.True(MonitorGuiHost.WaitFor(() => drives.Items.Count == 3));
						Assert.Equal(new object[] { "All disks", "D:", "C:" }, drives.Items.Cast<object>().ToArray());
						drives.SelectedIndex = 2;
						Label readLatency = MonitorGuiHost.Find<Label>(monitorControl, "lbValue_overviewReadLatency");
						Assert.True(MonitorGuiHost.WaitFor(() => readLatency.Text == 2.5.ToString()), readLatency.Text);
						drives.SelectedIndex = 0;
						MonitorGuiHost.Capture(form, Screenshot);

						// Activating Databases reads its metric and fills its grid.
						monitorControl.ActiveDashboardIndex = 2;
						GridControl databases = MonitorGuiHost.Find<GridControl>(monitorControl, "gcMain_databasesBoard");
						Assert.True(MonitorGuiHost.WaitFor(() => databases.Rows.Count == 2));
						Assert.Equal(1, MonitorFiles.CountInLog(dataFile, "/* PMID_DATABASES */"));

						// F5 in the Wait Stats grid reads its metric again: the wait gone is dropped.
						monitorControl.ActiveDashboardIndex = 3;
						GridControl waitStats = MonitorGuiHost.Find<GridControl>(monitorControl, "gcMain_waitStatsBoard");
						Assert.True(MonitorGuiHost.WaitFor(() => waitStats.Rows.Count == 2));
						// A request still in flight would be dropped: let the first one end.
						MonitorGuiHost.WaitFor(() => false, 300);
						Assert.Equal(1, MonitorFiles.CountInLog(dataFile, "/* PMID_WAIT_STATS */"));
						MonitorGuiHost.PressKey(waitStats, Keys.F5);
						Assert.True(MonitorGuiHost.WaitFor(() => MonitorFiles.CountInLog(dataFile, "/* PMID_WAIT_STATS */") == 2));
						Assert.True(MonitorGuiHost.WaitFor(() => waitStats.Rows.Count == 1), waitStats.Rows.Count.ToString());
						Assert.Equal(430L, waitStats.Rows[0].Cells[1].Value);

						// Backup History's first read is empty; after F5 its row shows.
						monitorControl.ActiveDashboardIndex = 6;
						GridControl backups = MonitorGuiHost.Find<GridControl>(monitorControl, "gcMain_backupHistoryBoard");
						Assert.True(MonitorGuiHost.WaitFor(() => MonitorFiles.CountInLog(dataFile, "/* PMID_BACKUP_HISTORY */") == 1));
						MonitorGuiHost.WaitFor(() => false, 300);
						MonitorGuiHost.PressKey(backups, Keys.F5);
						Assert.True(MonitorGuiHost.WaitFor(() => backups.Rows.Count == 1), backups.Rows.Count.ToString());
						Assert.Equal("Shop", backups.Rows[0].Cells[0].Value);

						// Focusing a Top Queries row shows that query's plan.
						monitorControl.ActiveDashboardIndex = 4;
						GridControl topQueries = MonitorGuiHost.Find<GridControl>(monitorControl, "gcMain_topQueriesGrid");
						Assert.True(MonitorGuiHost.WaitFor(() => topQueries.Rows.Count == 2));
						((GridView)topQueries.MainView).FocusedRowHandle = 1;
						// 019's profiler reads the row's plan; its results control (the one the SQL Server
						// container gives) shows the statement and draws the plan's operators.
						Devart.SytaTor.QueryProfiler.SqlProfilerControl profilerControl = MonitorGuiHost.FindAll<Devart.SytaTor.QueryProfiler.SqlProfilerControl>(monitorControl).Single();
						TextBox statement = (TextBox)profilerControl.Controls.Find("queryText", true).Single();
						Assert.True(MonitorGuiHost.WaitFor(() => statement.Text.Contains("UPDATE dbo.Customers")), statement.Text);
						Devart.Diagram.DiagramControl plan = MonitorGuiHost.FindAll<Devart.Diagram.DiagramControl>(profilerControl).First();
						Assert.Contains(plan.Diagram.ModelService.RootModel.Children, m => m is Devart.Diagram.LinkableModelBase);
					}
					finally
					{
						document.Dispose();
					}
				}
			});
			Assert.True(File.Exists(Screenshot));
		}

		/// <summary>
		/// The I/O latency tile divides the stall's step by the reads' and
		/// writes' steps of the drive chosen; each CPU pool's series takes one point per sample.
		/// </summary>
		[Fact]
		public void OverviewShowsEachDrivesLatencyAndOnePointPerSample()
		{
			string dataFile = MonitorFiles.CopyStandIn("latency.standin");
			MonitorGuiHost.Run(main =>
			{
				IDataConnectionSupport connection = MonitorFiles.Connect(dataFile);
				connection.Open();
				var document = new SqlMonitorDocument("Monitor - standin");
				document.Initialize(new PerformanceMonitorController(ServiceManager.GetContainer(Constants.SqlProviderId), connection));
				var monitorControl = (MonitorControl)document.CreateViewControl(document.Views[0]);
				using (Form form = new Form { Size = new Size(1600, 1000) })
				{
					monitorControl.Dock = DockStyle.Fill;
					form.Controls.Add(monitorControl);
					form.Show(main);
					try
					{
						// Read in the same step as the wait ends, before a further sample is handled.
						ChartControl cpuChart = MonitorGuiHost.Find<ChartControl>(monitorControl, "chartControl_cpuUtilChartGroup");
						double[][] points = null;
						Assert.True(MonitorGuiHost.WaitFor(() =>
						{
							points = cpuChart.Series.Select(s => s.Points.Select(p => p.Values[0]).Where(v => v != 0).ToArray()).ToArray();
							return points.Length == 2 && points[0].LastOrDefault() == 30;
						}));
						// The first sample builds a series per pool (it may not be drawn); each later one is drawn once.
						Assert.Equal(new[] { 20d, 30 }, points[0].Where(v => v >= 20));
						Assert.Equal(new[] { 2d, 3 }, points[1].Where(v => v >= 2));

						ComboBox drives = MonitorGuiHost.Find<ComboBox>(monitorControl, "cbSelector_hddChartGroup");
						Assert.True(MonitorGuiHost.WaitFor(() => drives.Items.Count == 3));
						Assert.Equal(new object[] { "All disks", "F:", "E:" }, drives.Items.Cast<object>().ToArray());
						Label latency = MonitorGuiHost.Find<Label>(monitorControl, "lbValue_overviewLatency");
						drives.SelectedIndex = 2;
						Assert.True(MonitorGuiHost.WaitFor(() => latency.Text == 2.2.ToString()), latency.Text);
						drives.SelectedIndex = 1;
						Assert.True(MonitorGuiHost.WaitFor(() => latency.Text == "6"), latency.Text);
					}
					finally
					{
						document.Dispose();
					}
				}
			});
		}

		[Fact]
		public void AzureServerGetsThreeBoardsAndAnErrorListEntry()
		{
			string dataFile = MonitorFiles.CopyStandIn("azure.standin");
			MonitorGuiHost.Run(main =>
			{

				IDataConnectionSupport connection = MonitorFiles.Connect(dataFile);
				connection.Open();
				var document = new SqlMonitorDocument("Monitor - azure");
				document.Initialize(new PerformanceMonitorController(ServiceManager.GetContainer(Constants.SqlProviderId), connection));
				try
				{
					var monitorControl = (MonitorControl)document.CreateViewControl(document.Views[0]);
					Assert.Equal(new[] { "Overview", "Wait Stats", "Top Queries" }, MonitorGuiHost.FindAll<TabMarkerControl>(monitorControl).Select(m => m.Text).ToArray());
					IError error = ((Devart.Shell.IDE.ErrorListService)ServiceManager.ErrorList).Errors.Single();
					Assert.Equal(Devart.SytaTor.SqlServer.MsSqlSR.MonitorNotSupportAzure, error.Description);
					Assert.Equal(ErrorCategory.Error, error.Category);
				}
				finally
				{
					document.Dispose();
				}
				// Closing the document takes its entry off the list.
				Assert.Empty(((Devart.Shell.IDE.ErrorListService)ServiceManager.ErrorList).Errors);
			});
		}
	}
}
