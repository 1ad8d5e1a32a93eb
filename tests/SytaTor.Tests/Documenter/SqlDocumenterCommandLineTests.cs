using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SytaTor.Tests.Data;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The SQL Server add-in's "document" verb (010, SqlDocumenterCommandLine) run by the
	/// command-line host on the SQL Server stand-in (shopcatalog.standin): the add-in's reader
	/// provider and readers read the catalog, its builders build the pages.
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlDocumenterCommandLineTests
	{
		/// <summary>
		/// Runs /document on a fresh copy of the stand-in file into "Docs" beside it.
		/// </summary>
		internal static int Run(out string folder, out string dataFile, out string output, params string[] options)
		{
			dataFile = StandInFiles.Copy("shopcatalog.standin", "Documenter");
			folder = Path.GetDirectoryName(dataFile);
			var args = new List<string> { "/document", "/connection:Data Source=standin:" + dataFile, "/database:Shop", "/path:" + folder, "/output:Docs" };
			args.AddRange(options);
			string error;
			int exitCode = CommandLineRun.Run(args.ToArray(), out output, out error);
			output += error;
			return exitCode;
		}

		internal static string Page(string folder, string name)
		{
			return File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "Docs"), name, SearchOption.AllDirectories).Single());
		}

		/// <summary>
		/// The text of a page without its tags (the scripts are coloured in font elements).
		/// </summary>
		internal static string Text(string page)
		{
			return System.Net.WebUtility.HtmlDecode(Regex.Replace(page, "<[^>]+>", string.Empty)).Replace('\u00a0', ' ');
		}

		[Fact]
		public void DocumentVerbDocumentsTheObjectsTheReadersRead()
		{
			string folder, dataFile, output;

			int exitCode = Run(out folder, out dataFile, out output);

			Assert.True(exitCode == 0, output);
			Assert.True(File.Exists(Path.Combine(folder, "Docs", "main.html")));
			string table = Page(folder, "Orders.html");
			Assert.Contains("customer", table);
			Assert.Contains("nvarchar(50)", table);
			Assert.Contains("[placed] datetime2(3) NULL", Text(table));
			Assert.Contains("The orders of the shop.", table);
			Assert.Contains("Who ordered.", table);
			Assert.Contains("reporting", table);
			Assert.Contains("CREATE TABLE [dbo].[Orders]", Text(table));
			Assert.Contains("<font color", table);
			string view = Page(folder, "OrderTotals.html");
			Assert.Contains("GROUP BY customer", Text(view));
			Assert.Contains("orders", view);
			string procedure = Page(folder, "ListOrders.html");
			Assert.Contains("SELECT id, customer FROM dbo.Orders", Text(procedure));
			Assert.Contains("<td>@customer</td>", procedure);
			Assert.Contains("<td>EXECUTE</td>", procedure);
			// A collection's page lists its objects; every page loads main.js from the root.
			Assert.Contains("Orders.html", Page(folder, "Tables.html"));
			foreach (string page in Directory.GetFiles(Path.Combine(folder, "Docs"), "*.html", SearchOption.AllDirectories))
			{
				foreach (Match script in Regex.Matches(File.ReadAllText(page), "src=\"([^\"]*main\\.js)\""))
					Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(page), script.Groups[1].Value)), page + " -> " + script.Groups[1].Value);
			}
			// No query goes with its object kind unfilled, and no reader without a query runs.
			Assert.DoesNotContain(StandInFiles.ReadLog(dataFile), c => c.Contains("{0}") || c.Length == 0);
			string log = string.Join("\n", StandInFiles.ReadLog(dataFile));
			Assert.Contains("FROM sys.databases AS db", log);
			Assert.Contains("FROM sys.schemas s, sys.database_principals p", log);
			Assert.Contains("FROM sys.tables o WITH(NOLOCK)", log);
			Assert.Contains("FROM sys.views o", log);
			Assert.Contains("FROM sys.columns c", log);
			Assert.Contains("FROM (SELECT * FROM sys.database_permissions WHERE class = 1) AS p", log);
		}

		[Fact]
		public void PermissionsFalseLeavesThePermissionsOut()
		{
			string folder, dataFile, output;

			int exitCode = Run(out folder, out dataFile, out output, "/permissions:false");

			Assert.True(exitCode == 0, output);
			string table = Page(folder, "Orders.html");
			Assert.Contains("customer", table);
			Assert.DoesNotContain("reporting", table);
			Assert.DoesNotContain("Permissions", table);
		}
	}
}
