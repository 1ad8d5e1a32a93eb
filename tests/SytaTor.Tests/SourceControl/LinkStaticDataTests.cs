using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SourceControl;
using Xunit;

namespace SytaTor.Tests.SourceControl
{
	/// <summary>
	/// The static-data page of a source-control link (job 7, first half): the page's view model as
	/// the plug-in registers it reads the tables of the linked database from the SQL Server
	/// stand-in (staticdata.standin), with the name of each table's primary key.
	/// </summary>
	[Collection("ServiceManager")]
	public class LinkStaticDataTests : IDisposable
	{
		private readonly string directory;
		private readonly string dataFile;

		public LinkStaticDataTests()
		{
			directory = Path.Combine(Path.GetTempPath(), "sytator-sourcecontrol-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			dataFile = Path.Combine(directory, "staticdata.standin");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SourceControl", "staticdata.standin"), dataFile);
		}

		public void Dispose()
		{
			try
			{
				Directory.Delete(directory, true);
			}
			catch (IOException)
			{
			}
		}

		private LinkStaticDataViewModel CreatePage()
		{
			LinkStaticDataViewModel page = null;
			TextWriter savedOut = Console.Out;
			Console.SetOut(new StringWriter());
			try
			{
				using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
				{
					host.Start(new[] { "/?" });
					page = ServiceManager.Container.Resolve<LinkStaticDataViewModel>();
				}
			}
			finally
			{
				Console.SetOut(savedOut);
				Environment.ExitCode = 0;
			}
			return page;
		}

		[Fact]
		public void StaticDataPageListsTheTablesWithTheirPrimaryKeys()
		{
			LinkStaticDataViewModel page = CreatePage();
			IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;
			page.Database = new SqlDatabase(null, "Shop", connection, null);

			page.LoadTablesAsync(CancellationToken.None).Wait(TimeSpan.FromSeconds(30));

			Assert.Equal(new[] { "dbo.Customers:PK_Customers", "dbo.Log:", "Sales.Countries:PK_Countries" }, page.Tables.Select(t => t.Owner + "." + t.Name + ":" + t.Key).ToArray());
			Assert.Null(page.Tables[1].Key);
			string log = File.ReadAllText(dataFile + ".log");
			Assert.Contains("LEFT JOIN sys.key_constraints kc", log);
		}

		[Fact]
		public void StaticDataPageWithoutADatabaseFailsBeforeAnyQuery()
		{
			LinkStaticDataViewModel page = CreatePage();

			AggregateException error = Assert.Throws<AggregateException>(() => page.LoadTablesAsync(CancellationToken.None).Wait(TimeSpan.FromSeconds(30)));

			Assert.IsType<ArgumentNullException>(error.InnerException);
			Assert.Empty(page.Tables);
		}
	}
}
