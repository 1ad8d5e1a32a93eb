using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Devart.SytaTor.Data;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Watches a session while its statement runs: on a connection of its own it polls the
	/// session's plan (PlanChanged, once per statement, marked live) and its operators'
	/// statistics (TraceReceived) until the statement's cancellation ends.
	/// </summary>
	internal class LiveQueryMonitor
	{
		private const int PollInterval = 500;

		private const string PlanQuery = "SELECT CAST(qp.query_plan AS nvarchar(max))\r\nFROM sys.dm_exec_requests AS r\r\nCROSS APPLY sys.dm_exec_query_plan(r.plan_handle) AS qp\r\nWHERE r.session_id = @session_id";

		private const string OperatorsQuery = "SELECT node_id, thread_id, row_count, estimate_row_count, elapsed_time_ms, cpu_time_ms, logical_read_count\r\nFROM sys.dm_exec_query_profiles\r\nWHERE session_id = @session_id\r\nORDER BY node_id, thread_id";

		private readonly IDataConnectionSupport connectionSupport;
		private readonly int sessionId;

		public LiveQueryMonitor(IDataConnectionSupport connectionSupport, int sessionId)
		{
			this.connectionSupport = connectionSupport;
			this.sessionId = sessionId;
		}

		/// <summary>
		/// Raised with the live plan of the statement that runs.
		/// </summary>
		public event EventHandler<ShowPlanXML> PlanChanged;

		/// <summary>
		/// Raised with the operators' statistics of each poll that finds any.
		/// </summary>
		public event EventHandler<IQueryProfilerElement> TraceReceived;

		/// <summary>
		/// Starts watching the statement that runs now, until the token is canceled.
		/// </summary>
		public void SetCancelTimeout(CancellationToken token)
		{
			var thread = new Thread(() => Poll(token)) { IsBackground = true, Name = "LiveQueryMonitor" };
			thread.Start();
		}

		private void Poll(CancellationToken token)
		{
			bool planRead = false;
			IDbConnectionExtension connection = null;
			try
			{
				while (!token.WaitHandle.WaitOne(PollInterval))
				{
					if (connection == null)
					{
						connection = connectionSupport.LockConnection(null);
					}

					if (!planRead)
					{
						ShowPlanXML plan = ReadPlan(connection);
						if (plan != null)
						{
							planRead = true;
							PlanChanged?.Invoke(this, plan);
						}
					}

					using (IDbCommand command = CreateCommand(connection, OperatorsQuery))
					using (IDataReader reader = command.ExecuteReader())
					{
						var operators = new OperatorsProfilerElement(reader);
						if (operators.Operators.Length > 0 && !token.IsCancellationRequested)
						{
							TraceReceived?.Invoke(this, operators);
						}
					}
				}
			}
			catch (Exception)
			{
				// The server can't tell the session's progress (no permission, no such view) or
				// the connection closed with the run: the run goes on without live statistics.
			}
			finally
			{
				if (connection != null)
				{
					connectionSupport.UnlockConnection(connection);
				}
			}
		}

		private ShowPlanXML ReadPlan(IDbConnection connection)
		{
			using (IDbCommand command = CreateCommand(connection, PlanQuery))
			{
				string xml = command.ExecuteScalar() as string;
				if (string.IsNullOrEmpty(xml))
				{
					return null;
				}

				try
				{
					var plan = (ShowPlanXML)new XmlSerializer(typeof(ShowPlanXML)).Deserialize(new StringReader(xml));
					plan.Xml = xml;
					plan.Live = true;
					return plan;
				}
				catch (InvalidOperationException)
				{
					return null;
				}
			}
		}

		private IDbCommand CreateCommand(IDbConnection connection, string text)
		{
			IDbCommand command = connection.CreateCommand();
			command.CommandText = text;
			IDbDataParameter parameter = command.CreateParameter();
			parameter.ParameterName = "@session_id";
			parameter.Value = sessionId;
			command.Parameters.Add(parameter);
			return command;
		}
	}
}
