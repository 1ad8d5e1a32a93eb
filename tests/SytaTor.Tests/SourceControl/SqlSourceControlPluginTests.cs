/*
 * Checks what the SQL Server source-control plug-in puts into the container once a host has
 * started. That covers the options with their source-control values, the links file name, the
 * system-object filter and the link command in the GUI host. Command-line tests resolve inside
 * RunHost's callback and assert afterwards. The GUI tests click the main window's menu and answer
 * the modal link form from a WinForms timer. Link is internal, so other test classes in the
 * assembly can call it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.Repository;
using Devart.SytaTor.VersionControl;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.SourceControl;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.SourceControl
{
	/// <summary>
	/// The SQL Server plug-in of source control (024) as the command-line host loads it after a
	/// valid licence: its ExportModule's IoC registration runs under the common SourceControl
	/// feature, and the keyed services resolve from the program's container.
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlSourceControlPluginTests
	{
		/// <summary>
		/// Output and error are discarded; afterStart runs after the host has started, when the
		/// container is filled.
		/// </summary>
		private static void RunHost(Action afterStart)
		{
			CommandLineRun.Run(new[] { "/?" }, out _, out _, host => afterStart());
		}

		[Fact]
		public void PluginStartRegistersTheSourceControlServicesWithTheirDefaults()
		{
			ISourceControlOptions options = null;
			ILinksFileNameProvider fileNameProvider = null;
			ISystemObjectRemover remover = null;

			RunHost(() =>
			{
				options = IocContainerExtentions.Resolve<ISourceControlOptions>(ServiceManager.Container);
				fileNameProvider = ServiceManager.Container.Resolve<ILinksFileNameProvider>();
				remover = ServiceManager.Container.Resolve<ISystemObjectRemover>();
			});

			// Only the file name is registered; the service joins it to LinksFolder, as the link
			// command test checks.
			Assert.Equal("sclinks.xml", fileNameProvider.LinksFileName);
			Assert.NotNull(remover);
			// The source-control values lie over the comparison defaults.
			Assert.True(options.SchemaComparisonOptions.GetValue<bool>("QuoteObjectNames"));
			Assert.True(options.SchemaComparisonOptions.GetValue<bool>("IgnoreSignatures"));
			Assert.False(options.SchemaComparisonOptions.GetValue<bool>("IgnorePermissions"));
			Assert.True(options.DataComparisonOptions.GetValue<bool>("DisableForeignKeys"));
			Assert.True(options.DataComparisonOptions.GetValue<bool>("IgnoreTimestampColumns"));
		}

		[Fact]
		public void PluginLoadsInTheGuiHostToo()
		{
			string linksFileName = null;
			LinkStaticDataViewModel page = null;

			global::SytaTor.Tests.Gui.GuiHostRunner.Run(mainWindow =>
			{
				linksFileName = ServiceManager.Container.Resolve<ILinksFileNameProvider>().LinksFileName;
				// The static-data page of the link form resolves, so the plug-in's view models are
				// registered in the GUI host as well.
				page = ServiceManager.Container.Resolve<LinkStaticDataViewModel>();
			});

			Assert.Equal("sclinks.xml", linksFileName);
			Assert.NotNull(page);
		}

		[Fact]
		public void SetDefaultsKeepsTheSourceControlValues()
		{
			ISourceControlOptions options = null;
			RunHost(() => options = IocContainerExtentions.Resolve<ISourceControlOptions>(ServiceManager.Container));
			// Values are changed after the host returned; SetDefaults must restore the
			// source-control values of both option sets.
			options.SchemaComparisonOptions.SetValue("QuoteObjectNames", false);
			options.DataComparisonOptions.SetValue("DisableDmlTriggers", false);

			options.SetDefaults();

			Assert.True(options.SchemaComparisonOptions.GetValue<bool>("QuoteObjectNames"));
			Assert.True(options.DataComparisonOptions.GetValue<bool>("DisableDmlTriggers"));
		}

		[Fact]
		public void SystemObjectRemoverTakesDboSchemaGuestAndSystemObjects()
		{
			ISystemObjectRemover remover = null;
			RunHost(() => remover = ServiceManager.Container.Resolve<ISystemObjectRemover>());
			// The predicate is true for objects to leave out.
			Predicate<IDbObject> isSystem = remover.CreateSystemObjectRemover();

			Assert.True(isSystem(new SqlSchema(null, "DBO", "Shop", "dbo", null, null)));
			Assert.True(isSystem(new SqlUser(null, "guest", "Shop", null, null)));
			// A user flagged IsSystem counts whatever its name.
			Assert.True(isSystem(new SqlUser(null, "sys", "Shop", null, null) { IsSystem = true }));
			// "dbo" counts only as a schema; a user of that name stays.
			Assert.False(isSystem(new SqlUser(null, "dbo", "Shop", null, null)));
			// A schema other than dbo is kept.
			Assert.False(isSystem(new SqlSchema(null, "Sales", "Shop", "dbo", null, null)));
		}
	

		/// <summary>
		/// Clicks SourceControl > Link Database to Source Control... for the database selected in
		/// the explorer, answering the link form with the folder and workflow and, once the form
		/// lists the database's tables, a click on the static-data table given; an error box the
		/// command shows is closed and reported. Returns the tables the form listed.
		/// </summary>
		internal static string[] Link(Form mainWindow, string folder, DatabaseDevelopmentModelType workflow, out bool errorShown, string staticDataTable = null)
		{
			// Set by the timer handler and read after the menu click returns.
			bool error = false;
			string[] tables = null;
			// The menu click blocks while the form is open, so the answers come from this 100 ms
			// timer, whose ticks arrive in the form's message loop.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// Every visible form but the main window is handled; ToList copies the list
				// because closing a form changes OpenForms.
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != ServiceManager.MainWindow).ToList())
				{
					// A form without a folder control is taken as the error box: closed and
					// reported through errorShown.
					if (form.Controls.Find("folder", true).Length == 0)
					{
						error = true;
						form.Close();
						continue;
					}
					CheckedListBox staticData = form.Controls.Find("staticData", true).OfType<CheckedListBox>().SingleOrDefault();
					// With a static-data table asked for, the form is skipped until its list holds
					// that table; the next tick tries again.
					if (staticDataTable != null && (staticData == null || !staticData.Items.Contains(staticDataTable)))
					{
						continue;
					}
					// tables stays null when the form has no staticData list.
					tables = staticData?.Items.Cast<string>().ToArray();
					if (staticDataTable != null)
					{
						// The click lands inside the item's rectangle, so the check goes through
						// the list's own mouse handling.
						GuiSteps.Click(staticData, staticData.GetItemRectangle(staticData.Items.IndexOf(staticDataTable)));
					}
					form.Controls.Find("folder", true).Single().Text = folder;
					((ComboBox)form.Controls.Find("workflow", true).Single()).SelectedItem = workflow;
					form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
				}
			};
			timer.Start();
			((MainForm)mainWindow).FindMenuItem("SourceControl", "Link Database to Source Control...").PerformClick();
			// The timer is disposed once the click returns.
			timer.Dispose();
			errorShown = error;
			return tables;
		}

		[Fact]
		public void LinkCommandAsksFolderAndWorkflowOfTheDatabaseAndKeepsTheLink()
		{
			// A fresh temporary folder holds the links file and the repository; finally deletes it
			// whatever the outcome.
			string folder = Path.Combine(Path.GetTempPath(), "sytator-links-" + Guid.NewGuid().ToString("N"));
			string repository = Path.Combine(folder, "repository");
			Directory.CreateDirectory(repository);
			string connectionString = "Data Source=standin:" + StandInFiles.Copy("shop.standin", "SourceControl") + ";Initial Catalog=Shop";
			try
			{
				bool refusalShown = false;
				bool linkedWithoutFolder = true;
				IServerReaderProvider provider = null;
				string linksFile = null;

				global::SytaTor.Tests.Gui.GuiHostRunner.Run(mainWindow =>
				{
					IbJ service = (IbJ)ServiceManager.Container.Resolve<ISourceControlService>();
					service.LinksFolder = folder;
					// LinksFile is read after LinksFolder is set and is expected to be
					// folder/sclinks.xml.
					linksFile = service.LinksFile;
					provider = ServiceManager.Container.Resolve<IServerReaderProvider>("ServerReaderProvider");
					// The database selected in the explorer.
					GuiSteps.Connect(connectionString);
					GuiSteps.SelectDatabase("Shop");

					// No folder: the working-folder client refuses it and nothing is linked.
					Link(mainWindow, string.Empty, DatabaseDevelopmentModelType.Dedicated, out refusalShown);
					linkedWithoutFolder = File.Exists(linksFile);
					bool errorShown;
					// The second link uses the real repository and the Shared workflow, and must
					// show no error box.
					Link(mainWindow, repository, DatabaseDevelopmentModelType.Shared, out errorShown);
					Assert.False(errorShown);
				});

				Assert.True(refusalShown);
				Assert.False(linkedWithoutFolder);
				Assert.NotNull(provider);
				Assert.Equal(Path.Combine(folder, "sclinks.xml"), linksFile);
				// The saved link keeps the database, the workflow, the connection string as given
				// and the repository path with type WorkingFolder.
				XElement saved = XDocument.Load(linksFile).Root.Elements("Link").Single();
				Assert.Equal("Shop", (string)saved.Attribute("Database"));
				Assert.Equal("Shared", (string)saved.Attribute("WorkflowType"));
				Assert.Equal(connectionString, (string)saved.Element("Connection").Attribute("ConnectionString"));
				Assert.Equal(repository, (string)saved.Element("Repository").Attribute("Url"));
				Assert.Equal("WorkingFolder", (string)saved.Element("Repository").Attribute("Type"));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
