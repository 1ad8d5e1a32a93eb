using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DatabaseServices;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.SourceControl;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.VersionControl;
using SytaTor.Tests.Data;
using Xunit;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// The Database Explorer of the GUI host started as the launcher starts it, on the SQL Server
	/// stand-in: connections made with New Connection, and the menu commands handed the database
	/// selected there.
	/// </summary>
	[Collection("ServiceManager")]
	public class DatabaseExplorerTests
	{
		// The explorer shows at start; New Connection with a stand-in connection string
		// lists the server's databases and makes the connection current and the default one; a
		// connection that fails to open shows its error; Remove takes a connection off the list.
		[Fact]
		public void NewConnectionListsTheDatabasesAndRemoveTakesItOff()
		{
			string dataFile = StandInFiles.Copy("explorer.standin", "Gui");
			string missing = Path.Combine(Path.GetDirectoryName(dataFile), "missing.standin");
			GuiHostRunner.Run(mainWindow =>
			{
				IExplorerService explorer = ServiceManager.GetService<IExplorerService>();
				Control window = ((ToolWindowHost)explorer.Window).Control;
				Assert.IsType<TabControl>(window.Parent.Parent);

				TreeView tree = GuiSteps.Connect("Data Source=standin:" + dataFile);
				TreeNode node = tree.SelectedNode;
				IDataConnection connection = explorer.CurrentConnection;
				Assert.Equal(new[] { "SampleDb", "Shop" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
				Assert.True(connection.ConnectionSupport.IsOpen);
				Assert.Same(connection, DataConnectionUtils.GetCurrentConnection());

				List<string> errors = GuiSteps.AnswerMessages(texts => GuiSteps.Connect("Data Source=standin:" + missing));
				Assert.Contains(errors, e => e.Contains(missing));
				Assert.Equal(2, tree.Nodes.Count);

				tree.SelectedNode = node;
				((ToolStrip)window.Controls["toolBar"]).Items["removeConnection"].PerformClick();
				Assert.DoesNotContain(node, tree.Nodes.Cast<TreeNode>());
				Assert.DoesNotContain(connection, ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).Connections);
				Assert.NotSame(connection, DataConnectionUtils.GetCurrentConnection());
			});
		}

		// The commands that require a database get the one selected in the explorer:
		// Source Control is enabled for a linked database only; Uninstall Test Framework,
		// confirmed, sends its script to the selected database.
		[Fact]
		public void MenuCommandsGetTheDatabaseSelectedInTheExplorer()
		{
			string dataFile = StandInFiles.Copy("explorer.standin", "Gui");
			string connectionString = "Data Source=standin:" + dataFile;
			GuiHostRunner.Run(mainWindow =>
			{
				MainForm form = (MainForm)mainWindow;
				GuiSteps.PostToThisThread();
				IbJ sourceControl = (IbJ)ServiceManager.Container.Resolve<ISourceControlService>();
				sourceControl.LinksFolder = Path.GetDirectoryName(dataFile);
				sourceControl.Link(new DatabaseToVersionControlLink(Guid.NewGuid(), new DataConnectionModel(Constants.SqlProviderId, connectionString), "Shop", new RepositoryInfo("Shop scripts", VersionControlType.WorkingFolder, sourceControl.LinksFolder), "Shop", DatabaseDevelopmentModelType.Dedicated));
				GuiSteps.Connect(connectionString);
				ToolStripMenuItem showSourceControl = form.FindMenuItem("SourceControl", "Source Control");
				Assert.False(GuiSteps.IsEnabled(showSourceControl));
				Assert.Equal("Shop", GuiSteps.SelectDatabase("Shop").Name);
				Assert.True(GuiSteps.IsEnabled(showSourceControl));

				GuiSteps.SelectDatabase("SampleDb");
				using (System.Windows.Forms.Timer finish = new System.Windows.Forms.Timer { Interval = 100 })
				{
					finish.Tick += delegate { FinishWizard(); };
					finish.Start();
					List<string> questions = GuiSteps.AnswerMessages(texts =>
					{
						form.FindMenuItem("Tools", TestSupportSR.UninstallTestFramework).PerformClick();
						GuiSteps.WaitFor(() => texts.Count > 0 && !Application.OpenForms.OfType<WizardForm>().Any(), 30);
					}, "Yes");
					Assert.Single(questions);
				}
			});

			List<string> log = TestSupport.TestSupportFiles.ReadLog(dataFile);
			int use = log.IndexOf("USE [SampleDb]");
			Assert.True(use >= 0 && log.FindIndex(c => c.Contains("DROP SCHEMA tSQLt;")) > use, string.Join(Environment.NewLine, log));
		}

		// An error raised in async code reaches the user. Tools > Run All Tests for the
		// database selected in the explorer reads its tests, then the runner's licence check
		// refuses inside an async void method: the refusal shows as a command's error does.
		[Fact]
		public void ARefusalInAsyncCodeIsShown()
		{
			string dataFile = StandInFiles.Copy("explorer.standin", "Gui");
			GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.PostToThisThread();
				string refusal = Assert.Throws<LicenseException>(() => ((ILicenseInfo)ServiceManager.Shell.ProductInfo).ValidateLicense(true)).Message;
				GuiSteps.Connect("Data Source=standin:" + dataFile);
				GuiSteps.SelectDatabase("SampleDb");
				List<string> messages = GuiSteps.AnswerMessages(texts =>
				{
					((MainForm)mainWindow).FindMenuItem("Tools", TestSupportSR.RunAllTests).PerformClick();
					GuiSteps.WaitFor(() => texts.Count > 0, 20);
				});
				Assert.Equal(new[] { refusal }, messages);
				Assert.Contains(TestSupport.TestSupportFiles.ReadLog(dataFile), c => c.Contains("FROM tSQLt.Tests"));
				Assert.False(ServiceManager.GetService<ITestRunner>().IsRunning);
			});
		}

		/// <summary>
		/// Presses Finish once the open wizard shows its finish page.
		/// </summary>
		private static void FinishWizard()
		{
			WizardForm wizard = Application.OpenForms.OfType<WizardForm>().FirstOrDefault(w => w.Visible && w.CurrentPage is FinishPage);
			Button finish = wizard != null ? (Button)wizard.Controls.Find("btFinish", true)[0] : null;
			if (finish != null && finish.Enabled)
			{
				finish.PerformClick();
			}
		}
	}
}
