using System.Collections.Generic;

namespace Devart.SytaTor.SqlServer.Profiler.Statistics
{
	/// <summary>
	/// The statistics (times, table I/O) of a profiled statement as its item shows them.
	/// </summary>
	internal class QueryStatisticViewModel
	{
		public QueryStatisticViewModel(QueryStatistics statistics)
		{
			Statistics = statistics;
		}

		public QueryStatistics Statistics { get; private set; }

		/// <summary>
		/// The statement's elapsed time in milliseconds (0 when not measured).
		/// </summary>
		public int ElapsedTime
		{
			get { return Statistics == null ? 0 : Statistics.ExecutionTimeStatistic.ElapsedTime; }
		}

		public QueryStatistics GetStatistics()
		{
			return Statistics;
		}

		/// <summary>
		/// The tables read, comma separated.
		/// </summary>
		public string GetTableName()
		{
			if (Statistics == null || Statistics.InputOutputStatistics == null)
				return string.Empty;
			return string.Join(", ", System.Linq.Enumerable.Select(Statistics.InputOutputStatistics, r => r.TableName));
		}

		/// <summary>
		/// A row per table: its name, scan count, logical, physical and read-ahead reads, and the
		/// same three for LOB pages.
		/// </summary>
		public IEnumerable<object[]> GetStatsTable()
		{
			foreach (InputOutputReport report in Statistics.InputOutputStatistics)
			{
				yield return new object[] { report.TableName, report.ScanCount, report.LogicalReads, report.PhysicalReads, report.ReadAheadReads, report.LobLogicalReads, report.LobPhysicalReads, report.LobReadAheadReads };
			}
		}
	}
}
