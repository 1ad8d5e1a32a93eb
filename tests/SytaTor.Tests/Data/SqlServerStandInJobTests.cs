/*
 * Runs a ConnectableCommandLineProvider verb against the data file named in its /connection option
 * and checks what reaches it. The checks cover the server information, the rows read through
 * QueryHelper, an error raised as SqlException, and the commands logged in order.
 * ProbeCommandLineProvider stores everything it sees in public fields, so the test can assert on
 * them after DoWork returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Devart.Data.SqlServer;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Utils.ConsoleMode;
using Xunit;

namespace SytaTor.Tests.Data
{
	/// <summary>
	/// A command-line verb's connection, made from its /connection option, reaches the SQL Server
	/// stand-in; QueryHelper queries get the data file's rows through
	/// Devart.Data.SqlServer.SqlDataReader, an error entry raises SqlException, and the log holds
	/// what was sent, in order.
	/// </summary>
	public class SqlServerStandInJobTests
	{
		/// <summary>
		/// A verb as the server-bound modules write theirs: it opens its connection and runs its
		/// queries through QueryHelper.
		/// </summary>
		private class ProbeCommandLineProvider : ConnectableCommandLineProvider
		{
			public ProbeCommandLineProvider()
				: base(Constants.SqlProviderId, true)
			{
			}

			public override string OperationDescription => "Reads the orders.";

			public int ServerVersionNumber;
			public bool IsSqlAzure;
			public readonly List<string> Rows = new List<string>();
			public Type ReaderType;
			public SqlException Error;

			/// <summary>
			/// CheckConnection must come first, since everything after it uses ConnectionSupport;
			/// the log's first entry is the server version query it causes.
			/// </summary>
			protected override int DoWorkInternal(ICommandLine cmdLine)
			{
				CheckConnection();
				ServerVersionNumber = ConnectionSupport.ServerInformation.ServerVersionNumber;
				IsSqlAzure = (bool)ConnectionSupport.ServerInformation.GetProperty("IsSqlAzure");
				// The log below shows this call wraps the SELECT in a switch to READ UNCOMMITTED
				// and back to READ COMMITTED.
				QueryHelper.ExecuteUncommitedReader(ConnectionSupport, "SELECT id, customer, total, shipped\r\nFROM dbo.Orders", delegate (IDataReader reader)
				{
					ReaderType = reader.GetType();
					while (reader.Read())
					{
						// The invariant culture keeps the decimal point a dot; a NULL shipped
						// value is written as "NULL", since GetDateTime would fail on it.
						Rows.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} {2} {3}",
							reader.GetInt32(reader.GetOrdinal("id")), reader.GetString(1), reader.GetDecimal(2), reader.IsDBNull(3) ? "NULL" : reader.GetDateTime(3).ToString("yyyy-MM-dd")));
					}
				});
				try
				{
					// The DELETE fails with a SqlException, which is caught so the verb still
					// returns 0 and the test can inspect the error.
					QueryHelper.ExecuteReader(ConnectionSupport, "DELETE FROM dbo.Customers WHERE id = @id", new Hashtable { { "@id", 2 } }, null, "Shop");
				}
				catch (SqlException ex)
				{
					Error = ex;
				}
				return 0;
			}
		}

		[Fact]
		public void VerbConnectionQueriesTheStandInAndTheLogHoldsTheCommands()
		{
			string dataFile = StandInFiles.Copy("job.standin");
			var verb = new ProbeCommandLineProvider();

			int exitCode = verb.DoWork(ParsedCommandLine.Parse("probe", new[] { "/connection:\"Data Source=standin:" + dataFile + ";Initial Catalog=Shop\"" }));

			Assert.Equal(0, exitCode);
			Assert.Equal(15002000, verb.ServerVersionNumber);
			Assert.False(verb.IsSqlAzure);
			Assert.Equal(typeof(Devart.Data.SqlServer.SqlDataReader), verb.ReaderType);
			// total keeps its two decimals, as 12.50 shows, and Bob's row has no shipped date.
			Assert.Equal(new[] { "1 Alice 12.50 2024-03-01", "2 Bob | Sons 99.99 NULL" }, verb.Rows);
			Assert.NotNull(verb.Error);
			// Error number 547 arrives together with the REFERENCE constraint message for
			// FK_Orders_Customers.
			Assert.Equal(547, verb.Error.Number);
			Assert.Equal("The DELETE statement conflicted with the REFERENCE constraint \"FK_Orders_Customers\".", verb.Error.Message);
			List<string> log = StandInFiles.ReadLog(dataFile);
			// Five entries: the version query, the isolation switch, the SELECT, the switch back
			// and the DELETE.
			Assert.Equal(5, log.Count);
			Assert.Contains("SERVERPROPERTY('ProductVersion')", log[0]);
			Assert.Equal("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED", log[1]);
			// The query's line break appears in the log as a single space.
			Assert.Equal("SELECT id, customer, total, shipped FROM dbo.Orders", log[2]);
			Assert.Equal("SET TRANSACTION ISOLATION LEVEL READ COMMITTED", log[3]);
			// Parameters are appended after the command text as "name = value".
			Assert.Equal("DELETE FROM dbo.Customers WHERE id = @id @id = 2", log[4]);
		}
	}
}
