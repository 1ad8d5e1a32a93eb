using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The statistics of a plan operator (a row of sys.dm_exec_query_profiles) read while the
	/// query runs; the rows of an operator's threads merge into one.
	/// </summary>
	[DebuggerDisplay("NodeId={NodeId} ThreadId={ThreadId} Rows={RowCount}")]
	internal class OperatorProfile
	{
		/// <summary>
		/// Reads the operator's row at the reader's current position.
		/// </summary>
		public OperatorProfile(IDataRecord record)
		{
			NodeId = Convert.ToInt32(record["node_id"]);
			ThreadId = Convert.ToInt32(record["thread_id"]);
			RowCount = Convert.ToInt64(record["row_count"]);
			EstimateRowCount = Convert.ToInt64(record["estimate_row_count"]);
			ElapsedTime = Convert.ToInt64(record["elapsed_time_ms"]);
			CpuTime = Convert.ToInt64(record["cpu_time_ms"]);
			LogicalReads = Convert.ToInt64(record["logical_read_count"]);
		}

		/// <summary>
		/// Merges the rows of one operator's threads: rows, CPU time and reads add up, the elapsed
		/// time is the longest thread's.
		/// </summary>
		public OperatorProfile(IList<OperatorProfile> threads)
		{
			NodeId = threads[0].NodeId;
			EstimateRowCount = threads[0].EstimateRowCount;
			foreach (OperatorProfile thread in threads)
			{
				RowCount += thread.RowCount;
				CpuTime += thread.CpuTime;
				LogicalReads += thread.LogicalReads;
				ElapsedTime = Math.Max(ElapsedTime, thread.ElapsedTime);
			}
		}

		/// <summary>
		/// The operator's NodeId in the plan.
		/// </summary>
		public int NodeId { get; private set; }

		/// <summary>
		/// The thread the row counts (0 for a merged or a serial operator).
		/// </summary>
		public int ThreadId { get; private set; }

		public long RowCount { get; private set; }

		public long EstimateRowCount { get; private set; }

		/// <summary>
		/// The elapsed time in milliseconds.
		/// </summary>
		public long ElapsedTime { get; private set; }

		/// <summary>
		/// The CPU time in milliseconds.
		/// </summary>
		public long CpuTime { get; private set; }

		public long LogicalReads { get; private set; }
	}
}
