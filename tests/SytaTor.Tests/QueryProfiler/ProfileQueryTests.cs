/*
 * Profiles a two-statement batch with the profiler that ProfilerHost.Run supplies, over a
 * connection to a copied data file whose log records each command sent. Results are checked
 * through the returned element tree and the property table in its Data. After the run, the log is
 * checked for the order of commands: statistics switched on, the wait session created, the batch
 * run, the session read and stopped, then statistics switched off. Further tests cover the
 * plan-only mode, a refused old server version, the live mode that reports by events, and the live
 * monitor that polls one session's operator statistics. Connect, Properties and Batch are public
 * because the history and options tests reuse them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.QueryProfiler;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// The profiler the SQL Server container gives profiles a batch on the stand-in: it
	/// switches the server's statistics on, runs the batch, reads each statement's plan and the
	/// statistics messages, the waits of its XEvent session, and switches the statistics off.
	/// </summary>
	[Collection("ServiceManager")]
	public class ProfileQueryTests
	{
		/// <summary>
		/// Two statements on separate lines; each becomes one header element named by its own text.
		/// </summary>
		public const string Batch = "SELECT * FROM dbo.T JOIN dbo.U ON T.Id = U.Id\r\nSELECT COUNT(*) FROM dbo.U";

		/// <summary>
		/// Opens the connection before returning it; the caller must close it, which every test
		/// does in a finally block.
		/// </summary>
		public static IDataConnectionSupport Connect(string dataFile)
		{
			IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=master")).ConnectionSupport;
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Flattens the result's DataTable into name-value pairs; ToDictionary throws on a repeated
		/// name, and values are compared as strings, so 15 becomes "15".
		/// </summary>
		public static Dictionary<string, string> Properties(IQueryProfilerElement result)
		{
			return ((DataTable)result.Data).Rows.Cast<DataRow>().ToDictionary(r => (string)r["Name"], r => Convert.ToString(r["Value"]));
		}

		[Fact]
		public void TwoStatementBatchGivesTwoStatementsWithTimesAndTableReads()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			ProfilerHost.Run(profiler =>
			{
				IDataConnectionSupport connection = Connect(dataFile);
				try
				{
					// False asks for a full run, not only the plans.
					IQueryProfilerElement result = profiler.Start(connection, Batch, false);

					Assert.Equal(new[] { "SELECT * FROM dbo.T JOIN dbo.U ON T.Id = U.Id", "SELECT COUNT(*) FROM dbo.U" }, result.Elements.Select(e => e.Name));
					Assert.All(result.Elements, e => Assert.Equal(ProfilerElementType.Header, e.ElementType));
					// The history element keeps the whole batch text, unsplit.
					Assert.Equal(Batch, ((ProfilerHistoryElement)result).SqlText);

					Dictionary<string, string> properties = Properties(result);
					// Values come from the statistics messages: 15 CPU and 20 elapsed for the run,
					// and 2 and 6 logical reads for tables T and U.
					Assert.Equal("15", properties["Execution Time -> CPU time"]);
					Assert.Equal("20", properties["Execution Time -> Elapsed time"]);
					Assert.Equal("2", properties["[T] -> Logical reads"]);
					Assert.Equal("6", properties["[U] -> Logical reads"]);

					// The waits of the session's XEvent tracker.
					DataTable waits = (DataTable)ProfilerHost.Get(result.Data, "WaitStats");
					Assert.Equal("PAGEIOLATCH_SH", Assert.Single(waits.Rows.Cast<DataRow>())["WaitType"]);

					// The plans are actual plans.
					Assert.True(((Devart.SytaTor.SqlServer.Profiler.Models.ShowPlanXML)result.Elements[1].FindElement(ProfilerElementType.QueryPlanResultXml).Data).Actual);
				}
				finally
				{
					connection.Close();
				}
			});

			// Read after Run returns, so every command the profile sent is already in the log.
			List<string> log = StandInFiles.ReadLog(dataFile);
			// The index of the first logged command that contains each text, listed in the order
			// the profiler must send them.
			int[] order = new[] { "SET STATISTICS XML ON", "SET STATISTICS TIME ON", "SET STATISTICS IO ON", "CREATE EVENT SESSION", "SELECT * FROM dbo.T JOIN dbo.U", "RingBufferTarget/event", "STATE=STOP", "SET STATISTICS XML OFF", "SET STATISTICS TIME OFF", "SET STATISTICS IO OFF" }
				.Select(text => log.FindIndex(command => command.Contains(text))).ToArray();
			// An index of -1 means that step never ran.
			Assert.DoesNotContain(-1, order);
			// The indexes must already be in ascending order, which fails if any two steps ran out
			// of order.
			Assert.Equal(order.OrderBy(i => i), order);
			// The wait tracker watches this connection's session.
			Assert.Contains(log, command => command.Contains("CREATE EVENT SESSION") && command.Contains("CAST(@@SPID AS nvarchar(10))"));
			// With the options off the buffers and the plan cache are left alone.
			Assert.DoesNotContain(log, command => command.StartsWith("DBCC"));
		}

		[Fact]
		public void PlanOnlyAsksForTheEstimatedPlans()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			ProfilerHost.Run(profiler =>
			{
				IDataConnectionSupport connection = Connect(dataFile);
				try
				{
					// True requests only the estimated plans, yet both statements still appear.
					IQueryProfilerElement result = profiler.Start(connection, Batch, true);
					Assert.Equal(2, result.Elements.Count);
					Assert.False(((Devart.SytaTor.SqlServer.Profiler.Models.ShowPlanXML)result.Elements[0].FindElement(ProfilerElementType.QueryPlanResultXml).Data).Actual);
				}
				finally
				{
					connection.Close();
				}
			});
			List<string> log = StandInFiles.ReadLog(dataFile);
			// Plan-only mode uses SHOWPLAN_XML instead of STATISTICS XML, so SQL Server compiles
			// the batch without running it.
			Assert.Contains("SET SHOWPLAN_XML ON", log);
			Assert.DoesNotContain("SET STATISTICS XML ON", log);
		}

		[Fact]
		public void ServerBelowVersion9IsRefused()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			// Rewrites the version that the data file reports, so the server reads as version 8.
			File.WriteAllText(dataFile, File.ReadAllText(dataFile).Replace("row: 15.0.2000.5 |", "row: 8.00.2039 |"));
			ProfilerHost.Run(profiler =>
			{
				IDataConnectionSupport connection = Connect(dataFile);
				try
				{
					// The refusal comes as a MessageException thrown from Start.
					Assert.Throws<MessageException>(() => profiler.Start(connection, Batch, false));
				}
				finally
				{
					connection.Close();
				}
			});
			// The batch is refused before it is sent: no logged command mentions table T.
			Assert.DoesNotContain(StandInFiles.ReadLog(dataFile), command => command.Contains("dbo.T"));
		}
			[Fact]
		public void LiveRunPublishesEachCompletedStatement()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			ProfilerHost.Run(profiler =>
			{
				IQueryMonitor monitor = (IQueryMonitor)profiler;
				var completed = new List<ILiveQueryProfilerElement>();
				monitor.MonitorCompleted += (sender, e) => completed.Add(e.Value);
				// Set before Start, since it switches Start to the live run.
				monitor.LiveStatisticsEnabled = true;
				IDataConnectionSupport connection = Connect(dataFile);
				try
				{
					// The live run gives its results by events.
					Assert.Null(profiler.Start(connection, Batch, false));
				}
				finally
				{
					connection.Close();
				}

				// One completion for each statement.
				Assert.Equal(2, completed.Count);
				// The first statement starts the profile; the second replaces it with both statements.
				Assert.Null(completed[0].NextElement);
				Assert.Single(completed[0].LiveElement.Elements);
				// Both events carry the same LiveElement instance.
				Assert.Same(completed[0].LiveElement, completed[1].LiveElement);
				Assert.Equal(new[] { "SELECT * FROM dbo.T JOIN dbo.U ON T.Id = U.Id", "SELECT COUNT(*) FROM dbo.U" }, completed[1].NextElement.Elements.Select(e => e.Name).ToArray());
			});
			List<string> log = StandInFiles.ReadLog(dataFile);
			// The session id is queried before the batch is sent.
			Assert.True(log.IndexOf("SELECT @@SPID") < log.FindIndex(command => command.Contains("dbo.T JOIN dbo.U")));
		}

		[Fact]
		public void LiveMonitorPollsTheSessionAndMergesTheThreadsOfAnOperator()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			IDataConnectionSupport connection = Connect(dataFile);
			try
			{
				// Loads the monitor type by name and drives it through reflection; true makes
				// GetType throw if the type cannot be loaded.
				Type monitorType = Type.GetType("Devart.SytaTor.SqlServer.Profiler.LiveQueryMonitor, Devart.SytaTor.QueryProfiler.SqlServer", true);
				// Constructed with the connection and session id 57, which the final log check
				// looks for.
				object monitor = Activator.CreateInstance(monitorType, connection, 57);
				var plans = new List<Devart.SytaTor.SqlServer.Profiler.Models.ShowPlanXML>();
				var traces = new List<IQueryProfilerElement>();
				// The handlers lock the lists because events can arrive on another thread while
				// the test reads them.
				monitorType.GetEvent("PlanChanged").AddEventHandler(monitor, new EventHandler<Devart.SytaTor.SqlServer.Profiler.Models.ShowPlanXML>((sender, plan) => { lock (plans) plans.Add(plan); }));
				monitorType.GetEvent("TraceReceived").AddEventHandler(monitor, new EventHandler<IQueryProfilerElement>((sender, trace) => { lock (traces) traces.Add(trace); }));
				using (var statement = new System.Threading.CancellationTokenSource())
				{
					// The statement's token is handed to SetCancelTimeout; the traces waited for
					// below follow this call, and the token is cancelled once two have arrived.
					monitorType.GetMethod("SetCancelTimeout").Invoke(monitor, new object[] { statement.Token });
					// At least two traces mean the session was polled at least twice.
					Assert.True(SpinWait(() => { lock (traces) return traces.Count >= 2; }));
					statement.Cancel();
				}

				// The plan is read once per statement and is live.
				Assert.True(Assert.Single(plans).Live);
				IQueryProfilerElement first;
				lock (traces) first = traces[0];
				Assert.Equal(ProfilerElementType.OperatorsStatistics, first.ElementType);
				object[] operators = ((Array)ProfilerHost.Get(first, "Operators")).Cast<object>().ToArray();
				// Nodes 0 to 2 appear in order, one entry per operator, even though node 1 was
				// reported by two threads.
				Assert.Equal(new[] { 0, 1, 2 }, operators.Select(o => (int)ProfilerHost.Get(o, "NodeId")).ToArray());
				// Node 1's two threads: rows and reads add up, the elapsed time is the longest.
				Assert.Equal(3L, ProfilerHost.Get(operators[1], "RowCount"));
				Assert.Equal(2L, ProfilerHost.Get(operators[1], "LogicalReads"));
				Assert.Equal(6L, ProfilerHost.Get(operators[1], "ElapsedTime"));
			}
			finally
			{
				connection.Close();
			}
			// The polling query reads sys.dm_exec_query_profiles for the session id given to the
			// constructor.
			Assert.Contains(StandInFiles.ReadLog(dataFile), command => command.Contains("sys.dm_exec_query_profiles") && command.Contains("@session_id = 57"));
		}

		/// <summary>
		/// Checks the condition every 50 ms for up to ten seconds, returning true as soon as it
		/// holds and false when time runs out.
		/// </summary>
		private static bool SpinWait(Func<bool> condition)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(10);
			while (DateTime.UtcNow < end)
			{
				if (condition())
				{
					return true;
				}
				System.Threading.Thread.Sleep(50);
			}
			return false;
		}
	}
}
