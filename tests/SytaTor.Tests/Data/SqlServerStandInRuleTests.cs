using System.Collections.Generic;
using System.Data;
using Devart.Data.SqlServer;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor;
using Devart.SytaTor.Utils.ConsoleMode;
using Xunit;

namespace SytaTor.Tests.Data
{
	/// <summary>
	/// The rules the stand-in answers by, seen through Devart.Data.SqlServer: an entry answers its
	/// set number of times and then the next match answers; matching ignores case and white
	/// space; a command that matches nothing gets no rows and a row count of 0; info messages
	/// arrive through InfoMessage while the command runs; a connection that cannot open ends a
	/// verb with exit code 40; a Data Source naming a server goes to System.Data.SqlClient.
	/// </summary>
	public class SqlServerStandInRuleTests
	{
		private static SqlConnection Open(string dataFile)
		{
			var connection = new SqlConnection("Data Source=standin:" + dataFile);
			connection.Open();
			return connection;
		}

		private static string ReadState(SqlConnection connection, string text)
		{
			using (SqlCommand command = connection.CreateCommand())
			{
				command.CommandText = text;
				// ExecuteScalar gives the first cell of the first result set; the cast also
				// accepts null, which is what a command matching no entry returns.
				return (string)command.ExecuteScalar();
			}
		}

		[Fact]
		public void EntryAnswersItsTimesThenTheNextMatchAnswersAcrossConnections()
		{
			string dataFile = StandInFiles.Copy("rules.standin");
			using (SqlConnection first = Open(dataFile))
			{
				Assert.Equal("stopped", ReadState(first, "SELECT state FROM sys.dm_xe_sessions WHERE name = 'trace'"));
			}
			using (SqlConnection second = Open(dataFile))
			{
				// Normalize lower-cases and folds the CR, LF and tab runs to single blanks, so
				// this text compares equal to the first query's; the first entry's answer was
				// already used on the other connection, so the next match answers.
				Assert.Equal("started", ReadState(second, "SELECT\r\n\tstate\r\nFROM   sys.DM_XE_SESSIONS WHERE name = 'trace'"));
				// Matching only requires the fragment to occur in the text, so this shorter query
				// can still reach the same entry.
				Assert.Equal("started", ReadState(second, "select state from sys.dm_xe_sessions"));
			}
		}

		[Fact]
		public void CommandMatchingNothingGetsNoRowsAndRowCountZero()
		{
			string dataFile = StandInFiles.Copy("rules.standin");
			using (SqlConnection connection = Open(dataFile))
			using (SqlCommand command = connection.CreateCommand())
			{
				command.CommandText = "DROP TABLE dbo.Unknown";
				Assert.Equal(0, command.ExecuteNonQuery());
				command.CommandText = "SELECT * FROM dbo.Unknown";
				using (SqlDataReader reader = command.ExecuteReader())
				{
					Assert.Equal(0, reader.FieldCount);
					Assert.False(reader.Read());
					Assert.False(reader.NextResult());
					// With no entry, RecordsAffected is 0, not the -1 a result-set-only entry
					// reports.
					Assert.Equal(0, reader.RecordsAffected);
				}
				Assert.Null(command.ExecuteScalar());
			}
			// Every execution is logged, so the SELECT run by both ExecuteReader and ExecuteScalar
			// appears twice.
			Assert.Equal(new[] { "DROP TABLE dbo.Unknown", "SELECT * FROM dbo.Unknown", "SELECT * FROM dbo.Unknown" }, StandInFiles.ReadLog(dataFile));
		}

		[Fact]
		public void InfoMessagesArriveWhileTheCommandRuns()
		{
			string dataFile = StandInFiles.Copy("rules.standin");
			var messages = new List<string>();
			using (SqlConnection connection = Open(dataFile))
			using (SqlCommand command = connection.CreateCommand())
			{
				command.CommandText = "UPDATE dbo.Orders SET shipped = @shipped WHERE shipped IS NULL";
				command.Parameters.Add(new SqlParameter("@shipped", SqlType.DateTime) { Value = new System.DateTime(2024, 3, 2) });
				// The handler is attached before ExecuteNonQuery, and the expected list shows the
				// entry's messages arriving during that call.
				connection.InfoMessage += (sender, e) => messages.Add(e.Message);
				Assert.Equal(3, command.ExecuteNonQuery());
			}
			Assert.Equal(new[] { "Table 'Orders'. Scan count 1, logical reads 2.", "SQL Server Execution Times: CPU time = 0 ms, elapsed time = 1 ms." }, messages);
			// FormatValue writes a DateTime as yyyy-MM-dd HH:mm:ss.fff, so midnight on 2 March
			// 2024 becomes 2024-03-02 00:00:00.000.
			Assert.Equal(new[] { "UPDATE dbo.Orders SET shipped = @shipped WHERE shipped IS NULL @shipped = 2024-03-02 00:00:00.000" }, StandInFiles.ReadLog(dataFile));
		}

		private class OpenOnlyCommandLineProvider : ConnectableCommandLineProvider
		{
			public OpenOnlyCommandLineProvider()
				: base(Constants.SqlProviderId, true)
			{
			}

			public override string OperationDescription => "Opens its connection.";

			protected override int DoWorkInternal(ICommandLine cmdLine)
			{
				// The verb does nothing but open the connection, so any failure comes from opening
				// it.
				CheckConnection();
				return 0;
			}
		}

		[Fact]
		public void VerbWhoseConnectionCannotOpenEndsWithExitCode40()
		{
			// The new GUID directory guarantees the path does not exist, which makes opening fail.
			string missing = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N"), "none.standin");
			var verb = new OpenOnlyCommandLineProvider();

			var ex = Assert.Throws<CommandLineException>(() => verb.DoWork(ParsedCommandLine.Parse("open", new[] { "/connection:Data Source=standin:" + missing })));

			Assert.Equal(40, ex.ExitCode);
			Assert.IsType<SqlException>(ex.InnerException);
		}

		[Fact]
		public void ServerDataSourceHandsOnToSqlClient()
		{
			// Nothing listens on port 1, so System.Data.SqlClient's error comes back as this
			// provider's SqlException.
			var connection = new SqlConnection("Data Source=tcp:127.0.0.1,1;Connect Timeout=2;User ID=x;Password=y");

			var ex = Assert.Throws<SqlException>(() => connection.Open());

			Assert.IsType<System.Data.SqlClient.SqlException>(ex.InnerException);
			Assert.Equal(ConnectionState.Closed, connection.State);
		}
	}
}
