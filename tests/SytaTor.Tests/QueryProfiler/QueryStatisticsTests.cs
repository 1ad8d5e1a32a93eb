/*
 * Checks how the profiler's statistics types read SQL Server's STATISTICS TIME and IO message
 * texts into reports, and how QueryStatistics gathers those reports. TryParse turns one message
 * into one report. The += operators add an execution-time report, a parse-and-compile report or a
 * list of per-table IO reports. The gathered statistics must come back unchanged from an
 * XmlSerializer round trip.
 */
using System.IO;
using System.Xml.Serialization;
using Devart.SytaTor.SqlServer.Profiler.Statistics;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// The statistics the profiler reads from the server's STATISTICS TIME / IO messages.
	/// </summary>
	public class QueryStatisticsTests
	{
		[Fact]
		public void ExecutionTimeMessageGivesCpuAndElapsedTime()
		{
			ExecutionTimeReport report;
			// The message starts with a space and breaks its lines with CRLF. The CPU and elapsed
			// figures (15 and 20 ms) are read as whole numbers.
			Assert.True(ExecutionTimeReport.TryParse(" SQL Server Execution Times:\r\n   CPU time = 15 ms,  elapsed time = 20 ms.", out report));
			Assert.Equal(15, report.CpuTime);
			Assert.Equal(20, report.ElapsedTime);
		}

		[Fact]
		public void ParseAndCompileMessageIsNoExecutionTime()
		{
			ExecutionTimeReport report;
			// The two report kinds are told apart by the heading line. The same figures under
			// "parse and compile time" are refused here and accepted by ParseAndCompileTimeReport
			// below.
			Assert.False(ExecutionTimeReport.TryParse("SQL Server parse and compile time: \r\n   CPU time = 1 ms, elapsed time = 2 ms.", out report));
			ParseAndCompileTimeReport compile;
			Assert.True(ParseAndCompileTimeReport.TryParse("SQL Server parse and compile time: \r\n   CPU time = 1 ms, elapsed time = 2 ms.", out compile));
			Assert.Equal(2, compile.ElapsedTime);
			// A null message gives false, not an exception.
			Assert.False(ExecutionTimeReport.TryParse(null, out report));
		}

		[Fact]
		public void TwoInputOutputMessagesOnOneTableMerge()
		{
			InputOutputReport first, second;
			Assert.True(InputOutputReport.TryParse("Table 'T'. Scan count 1, logical reads 3, physical reads 0, read-ahead reads 0, lob logical reads 0, lob physical reads 0, lob read-ahead reads 0.", out first));
			// A newer server adds the optional page server figures.
			Assert.True(InputOutputReport.TryParse("Table 'T'. Scan count 2, logical reads 4, physical reads 1, page server reads 0, read-ahead reads 0, page server read-ahead reads 0, lob logical reads 0, lob physical reads 0, lob page server reads 0, lob read-ahead reads 0, lob page server read-ahead reads 0.", out second));

			// IO reports merge by table name, so both reports on T leave one report. Scan count is
			// 1 + 2 = 3, logical reads 3 + 4 = 7 and physical reads 0 + 1 = 1. The page server
			// figures that only the second message has do not stop the merge.
			var statistics = new QueryStatistics();
			statistics += new System.Collections.Generic.List<InputOutputReport> { first };
			statistics += new System.Collections.Generic.List<InputOutputReport> { second };

			InputOutputReport merged = Assert.Single(statistics.InputOutputStatistics);
			Assert.Equal("T", merged.TableName);
			Assert.Equal(3, merged.ScanCount);
			Assert.Equal(7, merged.LogicalReads);
			Assert.Equal(1, merged.PhysicalReads);
			// The caller's report stays as it was parsed.
			Assert.Equal(3, first.LogicalReads);
		}

		[Fact]
		public void StatisticsSurviveAnXmlRoundTrip()
		{
			var statistics = new QueryStatistics();
			statistics += new ExecutionTimeReport { CpuTime = 15, ElapsedTime = 20 };
			statistics += new ParseAndCompileTimeReport { CpuTime = 1, ElapsedTime = 2 };
			statistics += new InputOutputReport { TableName = "T", ScanCount = 1, LogicalReads = 3, LobReadAheadReads = 5 };

			// The statistics are written to a string and read back as a new instance. Each
			// asserted value, down to LobReadAheadReads, must be written and read by the
			// serializer.
			var serializer = new XmlSerializer(typeof(QueryStatistics));
			var writer = new StringWriter();
			serializer.Serialize(writer, statistics);
			var copy = (QueryStatistics)serializer.Deserialize(new StringReader(writer.ToString()));

			Assert.Equal(15, copy.ExecutionTimeStatistic.CpuTime);
			Assert.Equal(20, copy.ExecutionTimeStatistic.ElapsedTime);
			Assert.Equal(1, copy.ParseAndCompileTimeStatistic.CpuTime);
			InputOutputReport io = Assert.Single(copy.InputOutputStatistics);
			Assert.Equal("T", io.TableName);
			Assert.Equal(3, io.LogicalReads);
			Assert.Equal(5, io.LobReadAheadReads);
		}
	}
}
