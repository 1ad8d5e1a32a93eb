/*
 * Runs the /analyzeindex command end to end through CommandLineRun against a per-test copy of
 * indexes.standin, and checks the printed advice, the fix script, the executed ALTER statements,
 * the CSV report and the exit codes. Each instance gets a fresh temp directory holding the data
 * file copy and an evaluation store dated today, and TrialState.StorePath is pointed at that
 * store; Dispose restores the path and deletes the directory. The "ServiceManager" collection
 * keeps xUnit from running these tests in parallel with the other classes in it, which matters
 * because StorePath is static. A .log file beside the data file records what was sent, and
 * AlterCommands and several asserts read it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DataImport.ConsoleMode;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.IndexManager.ConsoleMode;
using Devart.SytaTor.Trial;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.IndexManagement
{
	/// <summary>
	/// /analyzeindex (013 IndexAnalyzeCommand) run by the command-line host as the launcher starts
	/// it after a valid licence, against the SQL Server stand-in (indexes.standin: 40% of 500
	/// pages, 15% of 500 pages, 90% of 50 pages).
	/// </summary>
	[Collection("ServiceManager")]
	public class IndexAnalyzeCommandTests : IDisposable
	{
		private readonly string directory;
		private readonly string dataFile;
		/// <summary>
		/// Holds the static TrialState.StorePath as found, so Dispose can hand the same value back
		/// to later tests.
		/// </summary>
		private readonly string savedStorePath;

		public IndexAnalyzeCommandTests()
		{
			// A new GUID in "N" form gives each test instance its own directory, so runs never
			// share a data file or a log.
			directory = Path.Combine(Path.GetTempPath(), "sytator-indexes-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			dataFile = Path.Combine(directory, "indexes.standin");
			// Works on a copy because AFailedRefreshEndsWithExitCode3 rewrites the data file, and
			// the one in the build output must stay intact.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IndexManagement", "indexes.standin"), dataFile);
			savedStorePath = TrialState.StorePath;
			TrialState.StorePath = Path.Combine(directory, "evaluation.txt");
			// Today as the start day puts the evaluation on its first day. The invariant culture
			// keeps the yyyy-MM-dd digits the same under any thread culture.
			File.WriteAllText(TrialState.StorePath, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
		}

		public void Dispose()
		{
			TrialState.StorePath = savedStorePath;
			try
			{
				// A directory still in use is left behind instead of failing the test.
				Directory.Delete(directory, true);
			}
			catch (IOException)
			{
			}
		}

		private string Connection
		{
			// The catalog Shop is what the scripts later select with "USE Shop".
			get { return "/connection:Data Source=standin:" + dataFile + ";Initial Catalog=Shop"; }
		}

		private static int Run(string[] args, out string output, out string error)
		{
			return SytaTor.Tests.Shell.CommandLineRun.Run(args, out output, out error);
		}

		private List<string> AlterCommands()
		{
			// No log file means nothing was sent, which yields an empty list; otherwise only
			// statements starting with "ALTER INDEX" (ordinal) are kept.
			return File.Exists(dataFile + ".log")
				? StandInFiles.ReadLog(dataFile).Where(c => c.StartsWith("ALTER INDEX", StringComparison.Ordinal)).ToList()
				: new List<string>();
		}

		[Fact]
		public void AnalyzePrintsOneRebuildAndOneReorganize()
		{
			int exitCode = Run(new[] { "/analyzeindex", Connection }, out string output, out string error);

			// The message carries both streams, so a failure shows what the command printed.
			Assert.True(exitCode == 0, output + error);
			// Single throws on zero or several matching lines, so each index must be reported
			// exactly once.
			string rebuild = output.Split('\n').Single(l => l.Contains("IX_Orders_Customer"));
			string reorganize = output.Split('\n').Single(l => l.Contains("PK_Orders"));
			Assert.Contains("Rebuild", rebuild);
			// 40% of 500 pages reaches 30% and is rebuilt; 15% falls short of 30% but reaches 10%,
			// so it is reorganized.
			Assert.Contains(">= 30%", rebuild);
			Assert.Contains("Reorganize", reorganize);
			Assert.Contains(">= 10%", reorganize);
			// 90% of 50 pages is below the minimum size of 100 pages.
			Assert.DoesNotContain("PK_Customers", output);
			// Analysis on its own sends no ALTER statement.
			Assert.Empty(AlterCommands());
			// The fragmentation query gets every variable it uses as a parameter.
			string query = StandInFiles.ReadLog(dataFile).Single(c => c.Contains("sys.dm_db_index_physical_stats"));
			// The logged query text must show a value for each variable it uses.
			Assert.Contains("@table_name = NULL", query);
			Assert.Contains("@table_id = 0", query);
			Assert.Contains("@db_id = 0", query);
		}

		[Fact]
		public void FixIndexesWithAFileWritesTheScript()
		{
			string script = Path.Combine(directory, "f.sql");

			int exitCode = Run(new[] { "/analyzeindex", Connection, "/fixindexes:" + script }, out string output, out string error);

			Assert.True(exitCode == 0, output + error);
			string text = File.ReadAllText(script);
			Assert.Contains("USE Shop\r\nGO", text);
			Assert.Contains("ALTER INDEX [IX_Orders_Customer] ON [dbo].[Orders] REBUILD PARTITION = ALL", text);
			Assert.Contains("(SORT_IN_TEMPDB = ON, ONLINE = OFF, PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)", text);
			Assert.Contains("ALTER INDEX [PK_Orders] ON [dbo].[Orders] REORGANIZE", text);
			// Three GO lines minus the one after "USE Shop" leaves one GO per ALTER statement: 3 −
			// 1 = 2.
			Assert.Equal(2, text.Split('\n').Count(l => l.Trim() == "GO") - 1);
			// Writing a script executes nothing.
			Assert.Empty(AlterCommands());
		}

		[Fact]
		public void FixIndexesRunsOneAlterPerFragmentedIndex()
		{
			// Without a path, /fixindexes executes the statements. /tdbs:No and /irb:Yes flip the
			// rebuild's WITH clause to SORT_IN_TEMPDB = OFF, ONLINE = ON, the reverse of the
			// defaults shown in the script test.
			int exitCode = Run(new[] { "/analyzeindex", Connection, "/fixindexes", "/tdbs:No", "/irb:Yes" }, out string output, out string error);

			Assert.True(exitCode == 0, output + error);
			List<string> alters = AlterCommands();
			// The rebuild comes before the reorganize in the order sent.
			Assert.Equal(2, alters.Count);
			Assert.StartsWith("ALTER INDEX [IX_Orders_Customer] ON [dbo].[Orders] REBUILD PARTITION = ALL WITH (SORT_IN_TEMPDB = OFF, ONLINE = ON,", alters[0]);
			Assert.StartsWith("ALTER INDEX [PK_Orders] ON [dbo].[Orders] REORGANIZE", alters[1]);
			Assert.Contains("Rebuilding dbo.Orders.IX_Orders_Customer... completed", output);
			Assert.Contains("Reorganizing dbo.Orders.PK_Orders... completed", output);
		}

		[Fact]
		public void ReportWritesOneCsvRowPerFragmentedIndex()
		{
			string report = Path.Combine(directory, "report.csv");

			int exitCode = Run(new[] { "/analyzeindex", Connection, "/report:" + report }, out string output, out string error);

			Assert.True(exitCode == 0, output + error);
			// Blank lines are dropped, leaving one header and two rows; the 50-page index never
			// appears.
			string[] lines = File.ReadAllLines(report).Where(l => l.Length > 0).ToArray();
			Assert.Equal(3, lines.Length);
			Assert.StartsWith("Fix,Index,Owner object,Index type", lines[0]);
			// StartsWith leaves the columns after the ninth unchecked.
			Assert.StartsWith("Rebuild,IX_Orders_Customer,dbo.Orders,NONCLUSTERED,500,3.906,40,1,12000,", lines[1]);
			Assert.StartsWith("Reorganize,PK_Orders,dbo.Orders,CLUSTERED,500,3.906,15,1,12000,", lines[2]);
		}

		[Fact]
		public void NothingToFixEndsWithExitCode108()
		{
			string report = Path.Combine(directory, "report.csv");

			// /mind:1000 lies above all three index sizes (500, 500 and 50 pages), so nothing
			// qualifies: the exit code is 108 and no report file is created.
			int exitCode = Run(new[] { "/analyzeindex", Connection, "/mind:1000", "/report:" + report }, out string output, out string error);

			Assert.Equal(108, exitCode);
			Assert.False(File.Exists(report));
		}

		[Fact]
		public void AReportThatCannotBeWrittenEndsWithExitCode107()
		{
			// The "missing" folder is never created, so the report cannot be written.
			string report = Path.Combine(directory, "missing", "report.csv");

			int exitCode = Run(new[] { "/analyzeindex", Connection, "/report:" + report }, out string output, out string error);

			Assert.Equal(107, exitCode);
		}

		/// <summary>
		/// Each row is refused before connecting: /rth 40 above /rbth 30, the two equal at 30, a
		/// non-numeric /rth, /rbth 101 above 100, and a /tdbs value other than Yes or No.
		/// </summary>
		[Theory]
		[InlineData("/rth:40", "/rbth:30")]
		[InlineData("/rth:30", "/rbth:30")]
		[InlineData("/rth:abc", "/rbth:30")]
		[InlineData("/rth:10", "/rbth:101")]
		[InlineData("/tdbs:maybe", "/rbth:30")]
		public void BadThresholdsEndWithExitCode10(string first, string second)
		{
			int exitCode = Run(new[] { "/analyzeindex", Connection, first, second }, out string output, out string error);

			Assert.Equal(10, exitCode);
			Assert.False(File.Exists(dataFile + ".log"), "nothing is sent to the server");
		}

		[Fact]
		public void AFailedRefreshEndsWithExitCode3()
		{
			// Keeps the "match: SERVERPROPERTY" line and the two lines after it, then answers the
			// fragmentation query with error 229. Connecting still works, but the refresh fails
			// with exit code 3 and the server text on the error stream.
			string serverInformation = string.Join("\n", File.ReadAllLines(dataFile).SkipWhile(l => !l.StartsWith("match: SERVERPROPERTY", StringComparison.Ordinal)).Take(3));
			File.WriteAllText(dataFile, serverInformation + "\n\nmatch: sys.dm_db_index_physical_stats\nerror: 229 | The SELECT permission was denied on the object 'dm_db_index_physical_stats'.\n");

			int exitCode = Run(new[] { "/analyzeindex", Connection }, out string output, out string error);

			Assert.Equal(3, exitCode);
			Assert.Contains("SELECT permission was denied", error);
		}

		/// <summary>
		/// Splits a command line as the process would get it: spaces separate the arguments,
		/// quotes group them ("" is a quote).
		/// </summary>
		private static string[] SplitCommandLine(string text)
		{
			var args = new List<string>();
			var current = new System.Text.StringBuilder();
			bool quoted = false, any = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '"')
				{
					// Only inside quotes does a doubled quote become a literal quote; the second
					// quote is skipped. Elsewhere a quote just toggles quoting.
					if (quoted && i + 1 < text.Length && text[i + 1] == '"')
					{
						current.Append('"');
						i++;
					}
					else
					{
						quoted = !quoted;
					}
					// Setting any here lets "" produce an empty argument.
					any = true;
				}
				else if (char.IsWhiteSpace(c) && !quoted)
				{
					// Runs of whitespace add nothing, so `a  "b c" ""` splits to a, b c and an
					// empty string.
					if (any)
					{
						args.Add(current.ToString());
					}
					current.Clear();
					any = false;
				}
				else
				{
					current.Append(c);
					any = true;
				}
			}
			if (any)
			{
				args.Add(current.ToString());
			}
			return args.ToArray();
		}

		[Fact]
		public void GeneratedCommandLineIsReadBackByTheCommand()
		{
			// The space in the file name checks that the generator quotes the path and that the
			// split keeps it whole.
			string script = Path.Combine(directory, "fix it.sql");
			string report = Path.Combine(directory, "report.csv");
			var options = new IndexManagerOptions();
			options.MinimumIndexSize = 200;
			options.ReorganizeThreshold = 12;
			options.RebuildThreshold = 35;
			options.SortInTempdb = false;
			options.Online = true;
			var parameters = new IndexManagerCommandLineParameters();
			parameters.Connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile)).ConnectionSupport;
			parameters.DatabaseName = "Shop";
			parameters.Options = options;
			parameters.FixIndexesFilePath = script;
			parameters.ReportFilePath = report;
			parameters.NeedAssemblyName = false;

			// The list chooses which parts the generator writes, and in what order.
			string text = new IndexManagerCommandLineGenerator(null, parameters).GetCommandLineText(new[] { "analyzeindex", "connection", "database", "SqlIndexManagerOptions", "fixindexes", "report" });

			// Numeric options come out as full switch names, and the booleans as Yes or No.
			Assert.Contains("/minindexsize:200 /reorganizethreshold:12 /rebuildthreshold:35 /tempdbsort:No /indexrebuildonline:Yes", text);
			// The split text goes straight to Run, just as the process would receive it.
			int exitCode = Run(SplitCommandLine(text), out string output, out string error);
			Assert.True(exitCode == 0, text + output + error);
			string written = File.ReadAllText(script);
			Assert.Contains("USE Shop", written);
			Assert.Contains("(SORT_IN_TEMPDB = OFF, ONLINE = ON,", written);
			// One header plus two rows: a minimum of 200 pages still excludes the 50-page index.
			Assert.Equal(3, File.ReadAllLines(report).Count(l => l.Length > 0));
			Assert.Contains(">= 35%", File.ReadAllText(report));
		}

		[Fact]
		public void AnExpiredEvaluationEndsWithExitCode20()
		{
			// A start day TrialDays + 1 days back lies past the evaluation, so the command stops
			// with exit code 20 before sending anything.
			File.WriteAllText(TrialState.StorePath, DateTime.Today.AddDays(-TrialState.TrialDays - 1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

			int exitCode = Run(new[] { "/analyzeindex", Connection }, out string output, out string error);

			Assert.Equal(20, exitCode);
			Assert.False(File.Exists(dataFile + ".log"), "nothing is sent to the server");
		}
	}
}
