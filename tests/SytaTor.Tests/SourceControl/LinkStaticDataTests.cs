using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor.SourceControl;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.SourceControl
{
	/// <summary>
	/// The static-data page of a source-control link: the link form lists the
	/// tables of the database selected in the explorer through the page's view model as the
	/// plug-in registers it (the SQL Server stand-in staticdata.standin answers), the ticked table
	/// goes into the link and the link's document commits its data.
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
		public void LinkFormListsTheTablesAndTheTickedTableIsLinkedAndItsDataCommitted()
		{
			string repository = Path.Combine(directory, "repository");
			Directory.CreateDirectory(repository);
			string[] tables = null;
			string[] changeRows = null;

			GuiHostRunner.Run(mainWindow =>
			{
				((IbJ)ServiceManager.Container.Resolve<ISourceControlService>()).LinksFolder = directory;
				GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=Shop");
				GuiSteps.SelectDatabase("Shop");
				bool errorShown;
				tables = SqlSourceControlPluginTests.Link(mainWindow, repository, DatabaseDevelopmentModelType.Dedicated, out errorShown, "Sales.Countries");
				Assert.False(errorShown);

				// The document of the link commits the ticked table's data.
				((MainForm)mainWindow).FindMenuItem("SourceControl", "Source Control").PerformClick();
				tG document = (tG)ServiceManager.Documents.FindDocument("Source Control - Shop");
				GuiSteps.WaitFor(() => document.View.ChangeRows.Length > 0 && !document.Controller.IsBusy(), 30);
				changeRows = document.View.ChangeRows;
				GuiSteps.Tick((ListView)document.View.Controls.Find("changesList", true).Single(), "Sales.Countries");
				((Button)document.View.Controls.Find("commitButton", true).Single()).PerformClick();
				GuiSteps.WaitFor(() => File.Exists(Path.Combine(repository, "Data", "Sales.Countries.sql")) && !document.Controller.IsBusy(), 30);
			});

			// The form listed the tables the static-data page read (with or without a primary key).
			Assert.Equal(new[] { "dbo.Customers", "dbo.Log", "Sales.Countries" }, tables);
			Assert.Contains("LEFT JOIN sys.key_constraints kc", File.ReadAllText(dataFile + ".log"));
			Assert.Equal(new[] { "Sales.Countries" }, XDocument.Load(Path.Combine(directory, "sclinks.xml")).Root.Element("Link").Element("StaticData").Elements("Table").Select(t => (string)t).ToArray());
			// The table, its schema and its data.
			Assert.Equal(new[] { "Local changes: Table Sales.Countries Added", "Local changes: Schema Sales Added", "Local changes: Table Sales.Countries Added" }, changeRows);
			Assert.Equal("INSERT INTO [Sales].[Countries] ([Code], [Name]) VALUES (N'FR', N'France');" + Environment.NewLine, File.ReadAllText(Path.Combine(repository, "Data", "Sales.Countries.sql")));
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
