using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// The base of a provider's query profiler. Start checks that the query can be profiled
	/// (CheckQueryForProfiling), then runs the provider's profiling (StartInternal) on a connection
	/// lent by the connection support; Cancel stops the run from another thread.
	/// </summary>
	public abstract class SqlProfiler : IQueryProfiler
	{
		/// <summary>
		/// The text being profiled.
		/// </summary>
		protected string queryText;

		private CancellationTokenSource cancellation;
		private CancelableCommand currentCommand;
		private readonly List<string> warnings = new List<string>();

		/// <summary>
		/// The connection the query is profiled on.
		/// </summary>
		protected IDataConnectionSupport ConnectionSupport { get; private set; }

		/// <summary>
		/// The database the query is profiled in; empty for the connection's own.
		/// </summary>
		public string Database { get; set; }

		/// <summary>
		/// Gets a value indicating whether the run only gets the estimated plans (the query does
		/// not run).
		/// </summary>
		public bool PlanOnly { get; private set; }

		/// <summary>
		/// Gets a value indicating whether the run is being canceled.
		/// </summary>
		protected bool IsCancelling => cancellation != null && cancellation.IsCancellationRequested;

		/// <summary>
		/// The warnings of the last run (options the server refused, ...).
		/// </summary>
		public IList<string> Warnings => warnings;

		public abstract IQueryProfilerElement ReadPlan(TextReader reader);

		/// <exception cref="MessageException">The query can't be profiled on this connection.</exception>
		public IQueryProfilerElement Start(IDataConnectionSupport connection, string query, bool planOnly)
		{
			if (connection == null)
			{
				throw new ArgumentNullException(nameof(connection));
			}

			ConnectionSupport = connection;
			queryText = query;
			PlanOnly = planOnly;
			warnings.Clear();
			cancellation = new CancellationTokenSource();
			try
			{
				string refusal = CheckQueryForProfiling(connection.CreateScript(query));
				if (refusal != null)
				{
					throw new MessageException(refusal);
				}

				return StartInternal();
			}
			finally
			{
				Cleanup();
			}
		}

		/// <summary>
		/// Cancels the run: the statement that runs is canceled and no other one starts.
		/// </summary>
		public void Cancel()
		{
			cancellation?.Cancel();
			currentCommand?.Cancel();
		}

		/// <summary>
		/// The date of a result as the result's properties hold it.
		/// </summary>
		public static string ConvertDateToString(DateTime date)
		{
			return date.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Why the script can't be profiled, or null when it can.
		/// </summary>
		protected abstract string CheckQueryForProfiling(IDbScript script);

		/// <summary>
		/// Profiles the query and gives the result.
		/// </summary>
		protected abstract ProfilerHistoryElement GetProfilerInfo();

		/// <summary>
		/// Runs the profiling; the result, or null when it is given by events.
		/// </summary>
		protected virtual IQueryProfilerElement StartInternal()
		{
			return GetProfilerInfo();
		}

		/// <summary>
		/// Drops the state of a run once it ends.
		/// </summary>
		protected virtual void Cleanup()
		{
			currentCommand = null;
		}

		/// <summary>
		/// Runs the profiling steps with a command on a connection lent by the connection support
		/// (in Database), and the script of the query; the connection is given back afterwards.
		/// </summary>
		protected T GetProfilerResults<T>(Func<CancelableCommand, IDbScript, T> run)
		{
			IDbConnectionExtension connection = ConnectionSupport.LockConnection(new LockConnectionContext().SetDatabase(Database));
			try
			{
				IDbScript script = ConnectionSupport.CreateScript(queryText);
				script.Connection = connection;
				using (CancelableCommand command = new CancelableCommand(connection))
				{
					currentCommand = command;
					try
					{
						return run(command, script);
					}
					finally
					{
						currentCommand = null;
					}
				}
			}
			finally
			{
				ConnectionSupport.UnlockConnection(connection);
			}
		}

		/// <summary>
		/// A cancellation that ends with the run's (or earlier, when it is canceled itself).
		/// </summary>
		protected CancellationTokenSource GetLinkedCancellation()
		{
			return CancellationTokenSource.CreateLinkedTokenSource(cancellation.Token);
		}

		/// <summary>
		/// Keeps a warning of the run and writes it to the output window, if there is one.
		/// </summary>
		protected void ReportWarning(string message)
		{
			warnings.Add(message);
			ServiceManager.Output?.OutputString("Profiler", message, false);
		}

		/// <summary>
		/// Keeps the error of a step the run goes on after and writes it to the output window.
		/// </summary>
		protected void ReportError(Exception exception)
		{
			ReportWarning(exception.Message);
		}
	}
}
