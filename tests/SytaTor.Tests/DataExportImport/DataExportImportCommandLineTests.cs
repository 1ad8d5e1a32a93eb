/*
 * Runs the dataexport and dataimport verbs through CommandLineRun.Run and checks the exit code,
 * output, error text, written files, and the commands logged next to the data file. Each test
 * copies its data and input files into a new directory from DataExportImportFiles, so files and
 * logs do not carry over between tests. The "ServiceManager" collection keeps these runs from
 * overlapping other tests that use the same shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.DataExportImport
{
	/// <summary>
	/// The dataexport and dataimport verbs of the data export/import module, run through the
	/// command-line host as the launcher starts it after a valid licence, against the SQL Server
	/// stand-in.
	/// </summary>
	[Collection("ServiceManager")]
	public class DataExportImportCommandLineTests
	{
		private static int Run(string[] args, out string output, out string error)
		{
			return SytaTor.Tests.Shell.CommandLineRun.Run(args, out output, out error);
		}

		[Fact]
		public void DataExportHelpShowsItsOptionsAndSamples()
		{
			// "/?" after the verb prints the verb's help and exits with 0.
			int exitCode = Run(new[] { "/dataexport", "/?" }, out string output, out string error);

			Assert.Equal(0, exitCode);
			Assert.Contains("/table", output);
			Assert.Contains("/query", output);
			Assert.Contains("/outputfile", output);
			Assert.Contains("/connection", output);
			Assert.Contains("  sytatorsqlcmd /dataexport /connection:", output);
			Assert.Contains("/format:xml", output);
		}

		[Fact]
		public void DataExportWritesTheStandInRowsToTheFile()
		{
			string directory = DataExportImportFiles.NewDirectory();
			string dataFile = DataExportImportFiles.Copy("shop.standin", directory);
			string outputFile = Path.Combine(directory, "out", "orders.csv");

			int exitCode = Run(new[] { "/dataexport", DataExportImportFiles.ConnectionOption(dataFile), "/table:dbo.Orders", "/outputfile:" + outputFile }, out string output, out string error);

			// The error text is the assertion message, so a failing run shows why it failed.
			Assert.True(exitCode == 0, error);
			// The header comes from the column names. A value with a comma is quoted and inner
			// quotes are doubled. The NULL shipped is left empty, while the empty note on row 1 is
			// written as "", and dates take the form yyyy-MM-dd HH:mm:ss.
			Assert.Equal(new[]
			{
				"id,customer,total,shipped,note",
				"1,Alice,12.50,2024-03-01 10:00:00,\"\"",
				"2,\"Bob, Sons\",99.99,,\"said \"\"hi\"\"\""
			}, File.ReadAllLines(outputFile));
			Assert.Contains("2 row(s) exported", output);
			// The table name given as dbo.Orders is sent in bracketed form.
			Assert.Contains("SELECT * FROM [dbo].[Orders]", StandInFiles.ReadLog(dataFile));
		}

		[Fact]
		public void DataExportOfAQueryToXmlLeavesNullColumnsOut()
		{
			string directory = DataExportImportFiles.NewDirectory();
			string dataFile = DataExportImportFiles.Copy("shop.standin", directory);
			string outputFile = Path.Combine(directory, "orders.xml");

			// /o is accepted for /outputfile, and no /format option is given, yet the file loads
			// as XML.
			int exitCode = Run(new[] { "/dataexport", DataExportImportFiles.ConnectionOption(dataFile), "/query:SELECT id, customer, total, shipped, note FROM [dbo].[Orders]", "/o:" + outputFile }, out string output, out string error);

			Assert.True(exitCode == 0, error);
			var rows = System.Xml.Linq.XDocument.Load(outputFile).Root.Elements("row");
			Assert.Collection(rows,
				row => Assert.Equal("2024-03-01 10:00:00", (string)row.Element("shipped")),
				row => Assert.Null(row.Element("shipped")));
		}

		[Theory]
		[InlineData("/table:dbo.Orders", "outputfile")]
		[InlineData("/outputfile:orders.csv", "table")]
		public void DataExportWithoutARequiredOptionIsAUsageError(string option, string missing)
		{
			string directory = DataExportImportFiles.NewDirectory();
			string dataFile = DataExportImportFiles.Copy("shop.standin", directory);

			int exitCode = Run(new[] { "/dataexport", DataExportImportFiles.ConnectionOption(dataFile), option }, out string output, out string error);

			// A missing required option gives exit code 10 and is named in quotes. No log file
			// appears, so the verb stopped before sending anything.
			Assert.Equal(10, exitCode);
			Assert.Contains("'" + missing + "'", error);
			Assert.False(File.Exists(dataFile + ".log"));
		}

		[Theory]
		[InlineData("/connection:Data Source=standin:none.standin", "/format:pdf", "pdf")]
		[InlineData("/connection:Data Sorce=foo", "/format:csv", "The connection string 'Data Sorce=foo' is not valid: Keyword not supported: 'data sorce'")]
		public void DataExportWithAnUnknownFormatOrConnectionKeywordIsAUsageError(string connection, string format, string message)
		{
			// Either a format the verb does not know or a misspelled connection string keyword is
			// rejected as a usage error, with the text checked below.
			int exitCode = Run(new[] { "/dataexport", connection, "/table:t", "/outputfile:t.csv", format }, out string output, out string error);

			Assert.Equal(10, exitCode);
			Assert.Contains(message, error);
		}

		[Fact]
		public void DataImportHelpShowsItsOptionsAndSamples()
		{
			int exitCode = Run(new[] { "/dataimport", "/?" }, out string output, out string error);

			Assert.Equal(0, exitCode);
			Assert.Contains("/inputfile", output);
			Assert.Contains("  sytatorsqlcmd /dataimport /connection:", output);
		}

		[Fact]
		public void DataImportSendsOneInsertPerRowOfTheFile()
		{
			string directory = DataExportImportFiles.NewDirectory();
			string dataFile = DataExportImportFiles.Copy("shop.standin", directory);
			string inputFile = DataExportImportFiles.Copy("orders.csv", directory);

			int exitCode = Run(new[] { "/dataimport", DataExportImportFiles.ConnectionOption(dataFile), "/table:dbo.Orders", "/inputfile:" + inputFile }, out string output, out string error);

			// FindAll keeps only the INSERT entries, leaving out whatever else the import sent.
			Assert.True(exitCode == 0, error);
			Assert.Contains("2 row(s) imported", output);
			List<string> log = StandInFiles.ReadLog(dataFile);
			// An empty cell is NULL, a quoted empty cell an empty string.
			Assert.Equal(new[]
			{
				"INSERT INTO [dbo].[Orders] ([id], [customer], [total], [note]) VALUES (@p0, @p1, @p2, @p3) @p0 = 3 @p1 = Carol @p2 = 5.25 @p3 = NULL",
				"INSERT INTO [dbo].[Orders] ([id], [customer], [total], [note]) VALUES (@p0, @p1, @p2, @p3) @p0 = 4 @p1 = Dave, Jr. @p2 = 17.00 @p3 ="
			}, log.FindAll(c => c.StartsWith("INSERT", StringComparison.Ordinal)));
		}

		[Fact]
		public void DataImportWithoutATableIsAUsageError()
		{
			// Without /table the verb fails with 10, naming 'table'.
			int exitCode = Run(new[] { "/dataimport", "/connection:Data Source=standin:none.standin", "/inputfile:orders.csv" }, out string output, out string error);

			Assert.Equal(10, exitCode);
			Assert.Contains("'table'", error);
		}

		[Fact]
		public void DataImportOfAMissingFileFails()
		{
			string directory = DataExportImportFiles.NewDirectory();
			string dataFile = DataExportImportFiles.Copy("shop.standin", directory);

			int exitCode = Run(new[] { "/dataimport", DataExportImportFiles.ConnectionOption(dataFile), "/table:dbo.Orders", "/inputfile:" + Path.Combine(directory, "none.csv") }, out string output, out string error);

			// A missing input file is not a usage error: the exit code is 3, not 10, and the error
			// names the file.
			Assert.Equal(3, exitCode);
			Assert.Contains("none.csv", error);
		}
	}
}
