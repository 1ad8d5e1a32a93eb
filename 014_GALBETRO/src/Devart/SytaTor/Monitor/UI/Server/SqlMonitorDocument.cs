/*
 * Shows a live SQL Server performance monitor as a shell document that hosts one MonitorControl
 * filled with dashboards of metric views. The constructor creates the single "Design" view, and
 * Initialize must follow with a PerformanceMonitorController: it stores the controller, builds
 * every dashboard on the controller's shared Events, subscribes to metric data requests and starts
 * the controller. Metric refreshes reach the controller by two paths: views raising
 * MetricDataRequestEvent, and dashboard switches that map a board title to its metric id. Azure
 * servers get an error-list entry and fewer boards, and Dispose stops the controller and removes
 * this document's errors.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.Interfaces.Documents;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Client;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Document;
using Devart.Shell.Common.Utils;
using GALBETRO;

namespace Devart.SytaTor.Monitor.UI.Server
{
	internal class SqlMonitorDocument : Document, IIntegratedDocument, IDocumentViewProvider, IDocument, IErrorProvider
	{
		/// <summary>
		/// Stays null until Initialize runs, and every view built by the dashboard helpers is
		/// constructed from its Events, so those helpers can only run after it is assigned.
		/// </summary>
		private PerformanceMonitorController session;

		/// <summary>
		/// Created once in the constructor and returned unchanged by CreateViewControl, so the
		/// document has exactly one control for its lifetime.
		/// </summary>
		private readonly MonitorControl monitorControl;

		/// <summary>
		/// The "Design" view name passed to DocumentData matches the name of the DocumentView
		/// registered below.
		/// </summary>
		public SqlMonitorDocument(string moniker)
			: base(new DocumentData
			{
				View = "Design"
			})
		{
			base.Moniker = moniker;
			base.ImageId = 10002;
			DocumentView view = new DocumentView(this, "Design");
			// The control receives the view it belongs to, and the view then takes that same
			// control as its content, so the two refer to each other before RegisterView.
			monitorControl = new MonitorControl(view);
			view.Control = monitorControl;
			view.Visible = true;
			RegisterView(view);
			// Marked as not new, like an existing document rather than a fresh unsaved one.
			base.IsNew = false;
		}

		/// <summary>
		/// Always false, so the document never reports unsaved changes for the shell to ask about.
		/// </summary>
		public override bool Modified
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Must be called once after construction. The controller is stored before CreateDashboards
		/// because the dashboard builders read session.Events and session.DataConnection.
		/// </summary>
		public void Initialize(PerformanceMonitorController monitorSession)
		{
			// The property is unboxed directly to bool, so the server information must hold a
			// boolean under this key. On Azure an error is listed but setup still continues, and
			// CreateDashboards reads the same flag again to drop some boards.
			if ((bool)monitorSession.DataConnection.ServerInformation.GetProperty("IsSqlAzure"))
			{
				AddError(ErrorCategory.Error, MsSqlSR.MonitorNotSupportAzure, null, null);
			}
			session = monitorSession;
			CreateDashboards();
			// Views ask for data by raising MetricDataRequestEvent with a metric id; this
			// subscription is what routes those requests to UpdateMetric. It is made before Start
			// is called.
			monitorSession.Events.GetEvent<MetricDataRequestEvent>().Subscribe(OnMetricDataRequest);
			monitorSession.Start();
		}

		public override IDocumentViewControl CreateViewControl(IDocumentView view)
		{
			return monitorControl;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The null-conditional covers a document disposed without Initialize ever having
				// set the controller.
				session?.Stop();
				// Pairs with AddError, which adds entries owned by this document to the shared
				// error list.
				ServiceManager.ErrorList.RemoveErrors(this);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a one-grid board for a single metric. MetricViewAction(1) is shared with the
		/// top-queries grid.
		/// </summary>
		private void AddGridDashboard(string name, string metricId, string title, string tooltip = null)
		{
			GridMetricView gridMetricView = new GridMetricView(session.Events)
			{
				ColumnWidthMode = ColumnWidthMode.FitToWidth,
				Data = new TableDataBinder(),
				IsHeaderVisible = true,
				IsIndicatorVisible = true,
				MetricId = metricId,
				Name = name,
				Title = title
			};
			// Per the summary, the same action value is used for the top-queries grid.
			gridMetricView.SetAction(new MetricViewAction(1));
			monitorControl.AddDashboard(title, tooltip, gridMetricView);
		}

		/// <summary>
		/// Builds a master-detail board: a grid of expensive queries on top, and below it either an
		/// execution plan or the SQL text of the selected row, depending on whether
		/// QueryProfilerModule is available.
		/// </summary>
		private void AddTopQueriesDashboard()
		{
			TableDataBinder tableDataBinder = new TableDataBinder();
			// Row group for the selected grid row. Item 0 reads column 0 and item 1 reads column
			// 9, and the detail views below pick those items by index through
			// DataBinderGroupItemLink.
			MetricDataBinderGroup metricDataBinderGroup = new MetricDataBinderGroup();
			metricDataBinderGroup.Add(new ColumnDataBinder
			{
				Column = 0
			});
			metricDataBinderGroup.Add(new ColumnDataBinder
			{
				Column = 9
			});
			GridMetricView gridMetricView = new GridMetricView(session.Events)
			{
				ColumnWidthMode = ColumnWidthMode.FitToWidth,
				Data = tableDataBinder,
				IsHeaderVisible = true,
				IsIndicatorVisible = true,
				MetricId = "PMID_EXPENSIVE_QUERIES",
				Name = "topQueriesGrid"
			};
			// Column 9 is hidden in the grid only; the selector's row group still reads it, so the
			// plan view can use it even though the user never sees it.
			gridMetricView.HideColumn(9);
			gridMetricView.SetAction(new MetricViewAction(1));
			SplittedMetricView splittedMetricView = new SplittedMetricView(session.Events)
			{
				IsVertical = true,
				Name = "topQueriesSplitter"
			};
			splittedMetricView.AddView(gridMetricView);
			// The selector shares tableDataBinder with the grid, so its row group reads values
			// from the same table the grid shows.
			GridRowSelectorView gridRowSelectorView = new GridRowSelectorView(session.Events)
			{
				Data = tableDataBinder,
				Name = "topQueriesGridSelector",
				Row = metricDataBinderGroup
			};
			// The grid gets the selector, and below the chosen detail view is registered with it.
			gridMetricView.Selector = gridRowSelectorView;
			IMetricView metricView;
			if (ServiceManager.Features.IsAvailable("QueryProfilerModule"))
			{
				// The plan view binds to group item 1, which is column 9, and takes the document
				// moniker.
				SqlPlanView sqlPlanView = new SqlPlanView(session.Events)
				{
					Data = new DataBinderGroupItemLink(1, null),
					Document = base.Moniker,
					Name = "topQueriesPlan",
					ProviderId = Constants.SqlProviderId,
					Title = SqlMonitorSR.TopQueriesTabName_Plan
				};
				metricView = sqlPlanView;
				// The plan view gets two thirds of the splitter (ratio 0.33 for the grid), while
				// the text view below gets half (0.5).
				splittedMetricView.SplitRatio = 0.33f;
			}
			else
			{
				// Without the profiler feature, the read-only text view binds to group item 0,
				// which is column 0.
				SqlTextView sqlTextView = new SqlTextView(session.Events)
				{
					BorderVisible = false,
					Data = new DataBinderGroupItemLink(0, null),
					Name = "topQueriesText",
					ProviderId = Constants.SqlProviderId,
					ReadOnly = true,
					Title = SqlMonitorSR.TopQueriesTabName_SQL
				};
				metricView = sqlTextView;
				splittedMetricView.SplitRatio = 0.5f;
			}
			// The detail view is added twice: to the splitter so it is laid out under the grid,
			// and to the selector so it is included among the selector's views.
			splittedMetricView.AddView(metricView);
			gridRowSelectorView.AddView(metricView);
			LayoutMetricView layoutMetricView = new LayoutMetricView(session.Events)
			{
				Name = "topQueriesBoard"
			};
			layoutMetricView.AddView(splittedMetricView, 0, 0);
			monitorControl.AddDashboard(SqlMonitorSR.DashboardName_TopQueries, null, layoutMetricView);
		}

		/// <summary>
		/// Adds the boards in this order: Overview; then DataIO and Databases unless on Azure; then
		/// WaitStats and TopQueries; then Sessions and BackupHistory unless on Azure. On Azure that
		/// leaves three boards, otherwise seven, and Overview is index 0 either way.
		/// </summary>
		private void CreateDashboards()
		{
			bool isNotAzure = !(bool)session.DataConnection.ServerInformation.GetProperty("IsSqlAzure");
			AddOverviewDashboard();
			if (isNotAzure)
			{
				AddGridDashboard("hddUsageBoard", "PMID_HDD_UTIL_DATABASES", SqlMonitorSR.DashboardName_DataIO);
				AddGridDashboard("databasesBoard", "PMID_DATABASES", SqlMonitorSR.DashboardName_Databases);
			}
			AddGridDashboard("waitStatsBoard", "PMID_WAIT_STATS", SqlMonitorSR.DashboardName_WaitStats);
			AddTopQueriesDashboard();
			if (isNotAzure)
			{
				AddGridDashboard("sessionsBoard", "PMID_SESSIONS", SqlMonitorSR.DashboardName_Sessions);
				AddGridDashboard("backupHistoryBoard", "PMID_BACKUP_HISTORY", SqlMonitorSR.DashboardName_BackupHistory, SqlMonitorSR.DashboardName_BackupHistory_Tooltip);
			}
			monitorControl.ActiveDashboardIndex = 0;
			// The handler is attached after the initial index is set, so that first assignment is
			// not handled by OnActiveDashboardChanged.
			monitorControl.ActiveDashboardChanged += OnActiveDashboardChanged;
		}

		private void OnMetricDataRequest(EventArgs<string> e)
		{
			// Passes the requested metric id straight through; the handler itself does no
			// filtering.
			session.UpdateMetric(e.Value);
		}

		/// <summary>
		/// Maps a dashboard title back to the metric id its board was built with in
		/// CreateDashboards. Overview and any unknown title return without a refresh; for example,
		/// switching to the Sessions board calls UpdateMetric("PMID_SESSIONS").
		/// </summary>
		private void OnActiveDashboardChanged(object sender, string dashboardName)
		{
			string metricId;
			if (dashboardName == SqlMonitorSR.DashboardName_DataIO)
			{
				metricId = "PMID_HDD_UTIL_DATABASES";
			}
			else if (dashboardName == SqlMonitorSR.DashboardName_Databases)
			{
				metricId = "PMID_DATABASES";
			}
			else if (dashboardName == SqlMonitorSR.DashboardName_WaitStats)
			{
				metricId = "PMID_WAIT_STATS";
			}
			else if (dashboardName == SqlMonitorSR.DashboardName_TopQueries)
			{
				metricId = "PMID_EXPENSIVE_QUERIES";
			}
			else if (dashboardName == SqlMonitorSR.DashboardName_Sessions)
			{
				metricId = "PMID_SESSIONS";
			}
			else
			{
				// Every title not matched above, Overview included, ends here and returns before
				// UpdateMetric.
				if (dashboardName != SqlMonitorSR.DashboardName_BackupHistory)
				{
					return;
				}
				metricId = "PMID_BACKUP_HISTORY";
			}
			session.UpdateMetric(metricId);
		}

		/// <summary>
		/// Creates an error owned by this document, carrying its moniker and an empty text span,
		/// adds it to the shared error list and shows that list's window without activating it.
		/// Dispose later removes every error owned by this document.
		/// </summary>
		public IError AddError(ErrorCategory category, string message, string code, object data)
		{
			Error error = new Error(this, category, message, base.Moniker, Devart.Shell.TextSpan.Empty);
			ServiceManager.ErrorList.Add(error);
			ServiceManager.ErrorList.Window.ShowNoActivate();
			return error;
		}

		public void NavigateToError(IError error)
		{
		}

		public void OnRemoveError(IError error)
		{
		}

		/// <summary>
		/// Always false: the errors carry TextSpan.Empty, so there is no position in the document
		/// to navigate to.
		/// </summary>
		public bool CanNavigate(IError error)
		{
			return false;
		}

		/// <summary>
		/// The overview board is one LayoutMetricView grid filled by BuildOverview.
		/// </summary>
		private void AddOverviewDashboard()
		{
			LayoutMetricView layoutMetricView = new LayoutMetricView(session.Events)
			{
				Name = "overviewBoard"
			};
			BuildOverview(layoutMetricView);
			monitorControl.AddDashboard(SqlMonitorSR.DashboardName_Overview, null, layoutMetricView);
		}

		/// <summary>
		/// Binds CPU utilisation through a TransposableDataBinderGroup whose items are each built
		/// by the delegate as a group of columns 0 and 1.
		/// </summary>
		private void AddCpuChart(LayoutMetricView layout)
		{
			IMetricDataBinder poolsBinder = new TransposableDataBinderGroup
			{
				CreateItemMethod = delegate
				{
					MetricDataBinderGroup poolBinder = new MetricDataBinderGroup();
					poolBinder.Add(new ColumnDataBinder
					{
						Column = 0
					});
					poolBinder.Add(new ColumnDataBinder
					{
						Column = 1
					});
					return poolBinder;
				}
			};
			// Reads item 1 of each group as the plotted value and item 0 as the title, with
			// DefaultPool as the link's fallback title. An ErrorValue of -1 is paired with
			// MetricNotSupportedMessage.
			LineChartMetricView lineChartMetricView = new LineChartMetricView(session.Events)
			{
				ChartType = ChartType.Line,
				Data = new DataBinderGroupItemLink(1, null)
				{
					ErrorMessage = SqlMonitorSR.MetricNotSupportedMessage,
					ErrorValue = -1
				},
				MetricId = "PMID_CPU_UTIL_SERVER",
				Name = "cpuUtilPoolChart",
				Title = new DataBinderGroupItemLink(0, SqlMonitorSR.Overview_MetricTitle_DefaultPool)
			};
			// Three levels of nesting: cpuChartGroup, which holds the title and a 0–100 Y range,
			// contains chartMetricGroupView, which is bound to poolsBinder, which contains the
			// line chart.
			ChartMetricGroupView chartMetricGroupView = new ChartMetricGroupView(session.Events)
			{
				Data = poolsBinder,
				MetricId = "PMID_CPU_UTIL_SERVER",
				Name = "cpuUtilServerChart"
			};
			chartMetricGroupView.AddView(lineChartMetricView);
			ChartMetricGroupView cpuChartGroup = new ChartMetricGroupView(session.Events)
			{
				MaxY = 100,
				Name = "cpuUtilChartGroup",
				Title = SqlMonitorSR.Overview_MetricTitle_CpuUtilization
			};
			cpuChartGroup.AddView(chartMetricGroupView);
			// Placed at column 0, row 0 and spanning two rows; the arguments follow the same order
			// in every AddView call of BuildOverview.
			layout.AddView(cpuChartGroup, 0, 0, 1, 2);
		}

		/// <summary>
		/// The drive selector is both shown inside the chart group and made the source for the
		/// charts, which are registered with it through driveSelector.AddView.
		/// </summary>
		private void AddDiskChart(LayoutMetricView layout, MetricView driveSelector)
		{
			ChartMetricGroupView chartMetricGroupView = new ChartMetricGroupView(session.Events)
			{
				Name = "hddChartGroup",
				Title = SqlMonitorSR.Overview_MetricTitle_DiskActivity
			};
			chartMetricGroupView.AddView(driveSelector);
			// Read and write charts link to items 1 and 2 of the per-drive group from
			// CreateDriveDataBinder, which are bytes read and bytes written.
			IMetricView metricView = new LineChartMetricView(session.Events)
			{
				ChartType = ChartType.Line,
				Data = new DataBinderGroupItemLink(1, null),
				MetricId = "PMID_HDD_UTIL_TOTAL",
				Name = "hddReadLineChart",
				Title = SqlMonitorSR.Overview_MetricTitle_DiskRead
			};
			chartMetricGroupView.AddView(metricView);
			driveSelector.AddView(metricView);
			// The metricView variable is reused; the read chart has already been registered with
			// both the group and the selector.
			metricView = new LineChartMetricView(session.Events)
			{
				ChartType = ChartType.Line,
				Data = new DataBinderGroupItemLink(2, null),
				MetricId = "PMID_HDD_UTIL_TOTAL",
				Name = "hddWriteLineChart",
				Title = SqlMonitorSR.Overview_MetricTitle_DiskWrite
			};
			chartMetricGroupView.AddView(metricView);
			driveSelector.AddView(metricView);
			// Column 0, rows 4–5, below the memory chart.
			layout.AddView(chartMetricGroupView, 0, 4, 1, 2);
		}

		/// <summary>
		/// Fills columns 1–3 across rows 0–5 with eighteen single-value tiles, three per row.
		/// Several tiles take one item out of a shared binder group by index, so each binder's item
		/// order must stay in step with the Items[n] lookups below.
		/// </summary>
		private void AddSingleValues(LayoutMetricView layout, MetricDataBinderGroup ramBinder, MetricView driveSelector)
		{
			// Item 0 reads column 0 through the Minus operation; item 1 formats columns 1 and 2 as
			// "{0}/{1}".
			MetricDataBinderGroup statsCountersBinder = new MetricDataBinderGroup();
			statsCountersBinder.Add(new TransposableCalculatedDataBinder
			{
				Column = 0,
				Operation = CalculateMetricOperation.Minus
			});
			FormattableDataBinder formattableDataBinder = new FormattableDataBinder
			{
				Format = "{0}/{1}"
			};
			formattableDataBinder.Add(new TransposableCalculatedDataBinder
			{
				Column = 1,
				Operation = CalculateMetricOperation.Minus
			});
			formattableDataBinder.Add(new TransposableCalculatedDataBinder
			{
				Column = 2,
				Operation = CalculateMetricOperation.Minus
			});
			statsCountersBinder.Add(formattableDataBinder);
			// Column 1 is added before column 0, so the text shows column 1 first; for example,
			// with 7 in column 1 and 100 in column 0 the tile reads "7/100".
			FormattableDataBinder connectionsBinder = new FormattableDataBinder
			{
				Format = "{0}/{1}"
			};
			connectionsBinder.Add(new ColumnDataBinder
			{
				Column = 1
			});
			connectionsBinder.Add(new ColumnDataBinder
			{
				Column = 0
			});
			// Items by index: 0 is column 0, 1 is raw column 1, and 2 through 6 are columns 2 to
			// 6, all except item 1 using the Minus operation. Tiles below use indexes 0, 6, 3, 5,
			// 2, 4 and 1, so list order differs from grid order.
			MetricDataBinderGroup dataAccessBinder = new MetricDataBinderGroup
			{
				new TransposableCalculatedDataBinder
				{
					Column = 0,
					Operation = CalculateMetricOperation.Minus
				},
				new ColumnDataBinder
				{
					Column = 1
				},
				new TransposableCalculatedDataBinder
				{
					Column = 2,
					Operation = CalculateMetricOperation.Minus
				},
				new TransposableCalculatedDataBinder
				{
					Column = 3,
					Operation = CalculateMetricOperation.Minus
				},
				new TransposableCalculatedDataBinder
				{
					Column = 4,
					Operation = CalculateMetricOperation.Minus
				},
				new TransposableCalculatedDataBinder
				{
					Column = 5,
					Operation = CalculateMetricOperation.Minus
				},
				new TransposableCalculatedDataBinder
				{
					Column = 6,
					Operation = CalculateMetricOperation.Minus
				}
			};
			// Columns 1–3 of row 0 hold total CPU, batch requests and compilations.
			SingleValueMetricView singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 0,
				Data = new ColumnDataBinder(),
				MetricId = "PMID_CPU_UTIL_TOTAL",
				Name = "overviewTotalCpu",
				Title = SqlMonitorSR.Overview_MetricTitle_TotalCPU
			};
			layout.AddView(singleValueMetricView, 1, 0);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 1,
				Data = statsCountersBinder.Items[0],
				MetricId = "PMID_STATS_COUNTERS",
				Name = "overviewBatchRequests",
				Title = SqlMonitorSR.Overview_MetricTitle_BatchRequests
			};
			layout.AddView(singleValueMetricView, 2, 0);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 2,
				Data = statsCountersBinder.Items[1],
				MetricId = "PMID_STATS_COUNTERS",
				Name = "overviewCompilations",
				NumberOfPoints = 0,
				Title = SqlMonitorSR.Overview_MetricTitle_Compilations
			};
			layout.AddView(singleValueMetricView, 3, 0);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 2,
				Data = new ColumnDataBinder(),
				MetricId = "PMID_WAIT_TASKS",
				Name = "overviewWaitingTasks",
				Title = SqlMonitorSR.Overview_MetricTitle_WaitingTasks
			};
			layout.AddView(singleValueMetricView, 1, 1);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 0,
				Data = connectionsBinder,
				MetricId = "PMID_CONNECTIONS",
				Name = "overviewConnections",
				NumberOfPoints = 0,
				Title = SqlMonitorSR.Overview_MetricTitle_Connections
			};
			layout.AddView(singleValueMetricView, 2, 1);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 1,
				Data = new ColumnDataBinder(),
				MetricId = "PMID_DEADLOCKS",
				Name = "overviewDeadLocks",
				Title = SqlMonitorSR.Overview_MetricTitle_Deadlocks
			};
			layout.AddView(singleValueMetricView, 3, 1);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 1,
				Data = new TransposableCalculatedDataBinder
				{
					Operation = CalculateMetricOperation.Minus
				},
				MetricId = "PMID_TRANSACTIONS",
				Name = "overviewTransactions",
				Title = SqlMonitorSR.Overview_MetricTitle_Transactions
			};
			layout.AddView(singleValueMetricView, 1, 2);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 2,
				Data = dataAccessBinder.Items[0],
				MetricId = "PMID_DATA_ACCESS",
				Name = "overviewFullScans",
				Title = SqlMonitorSR.Overview_MetricTitle_FullScans
			};
			layout.AddView(singleValueMetricView, 2, 2);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 0,
				Data = dataAccessBinder.Items[6],
				MetricId = "PMID_DATA_ACCESS",
				Name = "overviewRangeScans",
				Title = SqlMonitorSR.Overview_MetricTitle_RangeScans
			};
			layout.AddView(singleValueMetricView, 3, 2);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 0,
				Data = dataAccessBinder.Items[3],
				MetricId = "PMID_DATA_ACCESS",
				Name = "overviewPageReads",
				Title = SqlMonitorSR.Overview_MetricTitle_PageReads
			};
			layout.AddView(singleValueMetricView, 1, 3);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 1,
				Data = dataAccessBinder.Items[5],
				MetricId = "PMID_DATA_ACCESS",
				Name = "overviewPageWrites",
				Title = SqlMonitorSR.Overview_MetricTitle_PageWrites
			};
			layout.AddView(singleValueMetricView, 2, 3);
			// Page faults come from ramBinder item 2, which is column 2 of PMID_RAM_UTIL read with
			// the Minus operation.
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 2,
				Data = ramBinder.Items[2],
				MetricId = "PMID_RAM_UTIL",
				Name = "overviewPageFaults",
				Title = SqlMonitorSR.Overview_MetricTitle_PageFaults
			};
			layout.AddView(singleValueMetricView, 3, 3);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 2,
				Data = dataAccessBinder.Items[2],
				MetricId = "PMID_DATA_ACCESS",
				Name = "overviewPageLookups",
				Title = SqlMonitorSR.Overview_MetricTitle_PageLookups
			};
			layout.AddView(singleValueMetricView, 1, 4);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 0,
				Data = dataAccessBinder.Items[4],
				MetricId = "PMID_DATA_ACCESS",
				Name = "overviewPageSplits",
				Title = SqlMonitorSR.Overview_MetricTitle_PageSplits
			};
			layout.AddView(singleValueMetricView, 2, 4);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 1,
				Data = dataAccessBinder.Items[1],
				MetricId = "PMID_DATA_ACCESS",
				Name = "overviewPageLife",
				Title = SqlMonitorSR.Overview_MetricTitle_PageLifeExpectancy
			};
			layout.AddView(singleValueMetricView, 3, 4);
			// The three latency tiles use items 3, 4 and 5 of the per-drive group, the ratios
			// built in CreateDriveDataBinder. They are registered with the drive selector, so they
			// follow the selected drive.
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 1,
				Data = new DataBinderGroupItemLink(3, null),
				MetricId = "PMID_HDD_UTIL_TOTAL",
				Name = "overviewReadLatency",
				Title = SqlMonitorSR.Overview_MetricTitle_ReadLatency
			};
			layout.AddView(singleValueMetricView, 1, 5);
			driveSelector.AddView(singleValueMetricView);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 2,
				Data = new DataBinderGroupItemLink(4, null),
				MetricId = "PMID_HDD_UTIL_TOTAL",
				Name = "overviewWriteLatency",
				Title = SqlMonitorSR.Overview_MetricTitle_WriteLatency
			};
			layout.AddView(singleValueMetricView, 2, 5);
			driveSelector.AddView(singleValueMetricView);
			singleValueMetricView = new SingleValueMetricView(session.Events)
			{
				ColorIndex = 0,
				Data = new DataBinderGroupItemLink(5, null),
				MetricId = "PMID_HDD_UTIL_TOTAL",
				Name = "overviewLatency",
				Title = SqlMonitorSR.Overview_MetricTitle_IoLatency
			};
			layout.AddView(singleValueMetricView, 3, 5);
			driveSelector.AddView(singleValueMetricView);
		}

		/// <summary>
		/// Total memory uses ramBinder item 0 with item 3 as its Y maximum; server memory uses item
		/// 1.
		/// </summary>
		private void AddMemoryChart(LayoutMetricView layout, MetricDataBinderGroup ramBinder)
		{
			ChartMetricGroupView chartMetricGroupView = new ChartMetricGroupView(session.Events)
			{
				Name = "ramUtilGroup",
				Title = SqlMonitorSR.Overview_MetricTitle_MemoryUtilization
			};
			chartMetricGroupView.AddView(new LineChartMetricView(session.Events)
			{
				ChartType = ChartType.Line,
				Data = ramBinder.Items[0],
				MaxY = ramBinder.Items[3],
				MetricId = "PMID_RAM_UTIL",
				Name = "ramUtilTotalChart",
				Title = SqlMonitorSR.Overview_MetricTitle_MemoryTotal
			});
			chartMetricGroupView.AddView(new LineChartMetricView(session.Events)
			{
				ChartType = ChartType.Line,
				Data = ramBinder.Items[1],
				MetricId = "PMID_RAM_UTIL",
				Name = "ramUtilServerChart",
				Title = SqlMonitorSR.Overview_MetricTitle_MemoryServer
			});
			// Column 0, rows 2–3, between the CPU and disk charts.
			layout.AddView(chartMetricGroupView, 0, 2, 1, 2);
		}

		private void AddServerProperties(LayoutMetricView layout)
		{
			GridMetricView gridMetricView = new GridMetricView(session.Events)
			{
				Data = new TableDataBinder(),
				GroupHeaderFormat = SqlMonitorSR.Overview_MetricTitle_ServerProperties,
				MetricId = "PMID_SERVER_INFO",
				Name = "overviewPropertiesGrid"
			};
			// Rows are grouped by column 2, with headers shaped by GroupHeaderFormat.
			gridMetricView.AddGroupColumn(2);
			// Column 4 spanning all six rows, the widest fixed column.
			layout.AddView(gridMetricView, 4, 0, 1, 6);
		}

		/// <summary>
		/// Builds the item group for one drive, called by AllDisksDataBinder through
		/// CreateItemMethod. Items are 0 drive column, 1 bytes read, 2 bytes written, 3 read stall
		/// ÷ reads, 4 write stall ÷ writes, 5 total stall ÷ (reads + writes); the raw reads and
		/// writes binders are operands only and never added.
		/// </summary>
		private IMetricDataBinder CreateDriveDataBinder()
		{
			MetricDataBinderGroup driveBinder = new MetricDataBinderGroup();
			ColumnDataBinder drive = new ColumnDataBinder
			{
				Column = 0
			};
			driveBinder.Add(drive);
			TransposableCalculatedDataBinder bytesRead = new TransposableCalculatedDataBinder
			{
				Column = 1,
				Operation = CalculateMetricOperation.Minus
			};
			driveBinder.Add(bytesRead);
			TransposableCalculatedDataBinder bytesWritten = new TransposableCalculatedDataBinder
			{
				Column = 2,
				Operation = CalculateMetricOperation.Minus
			};
			driveBinder.Add(bytesWritten);
			TransposableCalculatedDataBinder reads = new TransposableCalculatedDataBinder
			{
				Column = 3,
				Operation = CalculateMetricOperation.Minus
			};
			TransposableCalculatedDataBinder readStall = new TransposableCalculatedDataBinder
			{
				Column = 4,
				Operation = CalculateMetricOperation.Minus
			};
			// Read stall divided by read count with Precision 1; for example, a stall value of 50
			// over 20 reads gives 50 / 20 = 2.5.
			driveBinder.Add(new CalculatedDataBinder
			{
				LeftHandOperand = readStall,
				Operation = CalculateMetricOperation.Div,
				Precision = 1,
				RightHandOperand = reads
			});
			TransposableCalculatedDataBinder writes = new TransposableCalculatedDataBinder
			{
				Column = 5,
				Operation = CalculateMetricOperation.Minus
			};
			TransposableCalculatedDataBinder writeStall = new TransposableCalculatedDataBinder
			{
				Column = 6,
				Operation = CalculateMetricOperation.Minus
			};
			driveBinder.Add(new CalculatedDataBinder
			{
				LeftHandOperand = writeStall,
				Operation = CalculateMetricOperation.Div,
				Precision = 1,
				RightHandOperand = writes
			});
			TransposableCalculatedDataBinder stall = new TransposableCalculatedDataBinder
			{
				Column = 7,
				Operation = CalculateMetricOperation.Minus
			};
			// Reads and writes are summed from fresh binders for columns 3 and 5 rather than
			// reusing the reads and writes instances above.
			CalculatedDataBinder readsAndWrites = new CalculatedDataBinder
			{
				LeftHandOperand = new TransposableCalculatedDataBinder
				{
					Column = 3,
					Operation = CalculateMetricOperation.Minus
				},
				Operation = CalculateMetricOperation.Plus,
				RightHandOperand = new TransposableCalculatedDataBinder
				{
					Column = 5,
					Operation = CalculateMetricOperation.Minus
				}
			};
			// Total stall over total operations; for example, a stall of 90 with 20 reads and 10
			// writes gives 90 / (20 + 10) = 3.
			driveBinder.Add(new CalculatedDataBinder
			{
				LeftHandOperand = stall,
				Operation = CalculateMetricOperation.Div,
				Precision = 1,
				RightHandOperand = readsAndWrites
			});
			return driveBinder;
		}

		private void BuildOverview(LayoutMetricView layout)
		{
			// Shared by the memory chart (items 0, 1 and 3) and the page-faults tile (item 2), so
			// both read PMID_RAM_UTIL through the same item order.
			MetricDataBinderGroup ramBinder = new MetricDataBinderGroup();
			ramBinder.Add(new ColumnDataBinder
			{
				Column = 0
			});
			ramBinder.Add(new ColumnDataBinder
			{
				Column = 1
			});
			ramBinder.Add(new TransposableCalculatedDataBinder
			{
				Column = 2,
				Operation = CalculateMetricOperation.Minus
			});
			ramBinder.Add(new ColumnDataBinder
			{
				Column = 3
			});
			// Lists one option per drive by reading item 0, the drive column, of each group that
			// CreateDriveDataBinder makes.
			OptionsListSelectorView driveSelector = new OptionsListSelectorView(session.Events)
			{
				Data = new AllDisksDataBinder
				{
					CreateItemMethod = CreateDriveDataBinder
				},
				MetricId = "PMID_HDD_UTIL_TOTAL",
				Name = "overviewDriveSelector",
				Options = new DataBinderGroupItemLink(0, null)
			};
			AddCpuChart(layout);
			AddMemoryChart(layout, ramBinder);
			AddDiskChart(layout, driveSelector);
			AddSingleValues(layout, ramBinder, driveSelector);
			AddServerProperties(layout);
			// The grid has five columns and six rows: column 0 takes half the width, columns 1–3
			// take a scaled 144 pixels each, and column 4 takes twice that. The six row
			// percentages 16+17+16+17+17+17 add up to 100.
			int columnWidth = WinUtils.Scale(144);
			layout.SetColumnConstraint(0, LayoutConstraintType.Percentage, 50);
			layout.SetColumnConstraint(1, LayoutConstraintType.Pixel, columnWidth);
			layout.SetColumnConstraint(2, LayoutConstraintType.Pixel, columnWidth);
			layout.SetColumnConstraint(3, LayoutConstraintType.Pixel, columnWidth);
			layout.SetColumnConstraint(4, LayoutConstraintType.Pixel, columnWidth * 2);
			layout.SetRowConstraint(0, LayoutConstraintType.Percentage, 16);
			layout.SetRowConstraint(1, LayoutConstraintType.Percentage, 17);
			layout.SetRowConstraint(2, LayoutConstraintType.Percentage, 16);
			layout.SetRowConstraint(3, LayoutConstraintType.Percentage, 17);
			layout.SetRowConstraint(4, LayoutConstraintType.Percentage, 17);
			layout.SetRowConstraint(5, LayoutConstraintType.Percentage, 17);
		}
	}
}
