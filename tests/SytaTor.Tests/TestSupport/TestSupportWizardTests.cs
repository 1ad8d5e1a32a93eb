/*
 * Drives the unit test support's wizards and checks the GUI host's Tools menu and services, each
 * test running inside GuiHostRunner.Run against its own copied data file. Drive runs a wizard
 * modally while a GUI-thread timer walks its pages, pressing Next or Finish and recording each
 * page's type name. After the run, each test asserts on the returned WizardResult, the recorded
 * pages and the commands logged beside the data file. Create builds wizards through non-public
 * constructors.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DatabaseServices;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.TestSupport
{
	/// <summary>
	/// The unit test support's wizards inside the GUI host (under Xvfb), on the SQL Server
	/// stand-in, driven through their pages as a user would: the input page's action button,
	/// then Finish on the finish page. Each wizard's launcher checks the licence first, which
	/// refuses in this build, so the tests make the wizard as the launcher does after that check.
	/// </summary>
	[Collection("ServiceManager")]
	public class TestSupportWizardTests
	{
		/// <summary>
		/// Opens a connection on a copy of the data file, with SampleDb as the initial catalog, and
		/// returns it open to the wizard.
		/// </summary>
		private static IDataConnectionSupport Connect(string dataFile)
		{
			IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, TestSupportFiles.ConnectionString(dataFile))).ConnectionSupport;
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Executes the wizard while a timer presses its buttons: the action (Next) button of an
		/// input page once it is enabled, Finish on the finish page (after a screenshot of the
		/// form to shot, when given). On first sight of an input page, enter types the user's input
		/// into it. The pages passed are recorded.
		/// </summary>
		private static WizardResult Drive(WizardBase wizard, List<string> pages, string shot = null, Action<WizardPage> enter = null)
		{
			// Start time for the 40-second cap checked on each tick.
			DateTime started = DateTime.Now;
			// A Windows Forms timer ticks on the GUI thread only while that thread pumps messages,
			// so it is started before Execute and keeps running through the wizard's modal loop.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				WizardForm form = Application.OpenForms.OfType<WizardForm>().FirstOrDefault();
				if (form == null)
				{
					return;
				}
				// Closing the form after 40 seconds lets Execute return rather than hang the test
				// when a page never enables its button.
				if ((DateTime.Now - started).TotalSeconds > 40)
				{
					form.Close();
					return;
				}
				WizardPage page = form.CurrentPage;
				if (page == null)
				{
					return;
				}
				// A name is added only when it differs from the last one, so several ticks on the
				// same page record it once: ticks on TestFrameworkTargetPage,
				// TestFrameworkTargetPage, FinishPage record two names.
				if (pages.Count == 0 || pages[pages.Count - 1] != page.GetType().Name)
				{
					pages.Add(page.GetType().Name);
					if (enter != null && !(page is ProgressPage) && !(page is FinishPage))
					{
						// Input is typed only on first sight of a page, and the tick returns, so
						// the button press waits for a later tick after the page has reacted to
						// the text.
						enter(page);
						return;
					}
				}
				// Find searches child controls recursively; indexing [0] throws if the form has no
				// such button.
				Button next = (Button)form.Controls.Find("btNext", true)[0];
				Button finish = (Button)form.Controls.Find("btFinish", true)[0];
				if (page is FinishPage)
				{
					// Finish is pressed only once enabled; until then the tick does nothing and
					// the next tick tries again.
					if (finish.Enabled)
					{
						if (shot != null)
						{
							using (var bitmap = new System.Drawing.Bitmap(form.Width, form.Height))
							using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
							{
								// Copies the screen area under the form's bounds, so anything
								// covering the form shows in the image.
								graphics.CopyFromScreen(form.Bounds.Location, System.Drawing.Point.Empty, form.Bounds.Size);
								bitmap.Save(shot, ImageFormat.Png);
							}
						}
						finish.PerformClick();
					}
				}
				else if (!(page is ProgressPage) && next.Visible && next.Enabled)
				{
					next.PerformClick();
				}
				else if (!(page is ProgressPage) && !next.Visible && finish.Enabled)
				{
					finish.PerformClick();
				}
			};
			timer.Start();
			SynchronizationContext saved = SynchronizationContext.Current;
			bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
			// With AutoInstall off, creating controls does not replace the context set on the next
			// line, so awaits inside the wizard resume on the first open form's thread.
			WindowsFormsSynchronizationContext.AutoInstall = false;
			SynchronizationContext.SetSynchronizationContext(new ThreadSynchronizationContext(Application.OpenForms[0]));
			try
			{
				return wizard.Execute();
			}
			finally
			{
				// The previous context and AutoInstall setting come back even when Execute throws.
				SynchronizationContext.SetSynchronizationContext(saved);
				WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
				// Stopping and disposing the timer keeps it from pressing buttons on forms opened
				// by later tests.
				timer.Stop();
				timer.Dispose();
			}
		}

		private static T Create<T>(params object[] args)
		{
			// NonPublic reaches internal or private constructors; the args must match one
			// constructor's parameters, or CreateInstance throws.
			return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
		}

		[Fact]
		public void GuiHostLoadsTheModuleWithItsCommandsAndServices()
		{
			var texts = new List<string>();
			bool services = false;

			GuiHostRunner.Run(mainWindow =>
			{
				// Ampersands are stripped because menu texts mark their access keys with them.
				ToolStripMenuItem tools = mainWindow.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", string.Empty) == "Tools");
				texts.AddRange(tools.DropDownItems.OfType<ToolStripItem>().Select(i => i.Text));
				// True only when both services resolve to these concrete classes.
				services = Devart.Shell.ServiceManager.GetService<ITestRunner>() is TestRunnerService && Devart.Shell.ServiceManager.GetService<ITestSupportService>() is DatabaseObjectService;
			});

			Assert.True(services);
			// Each command must match a Tools item's text exactly, including the ellipsis.
			foreach (string command in new[] { "Install Test Framework...", "Uninstall Test Framework", "Install Sample Database...", "Test Manager", "Add New Test...", "Run Test", "Run Test Class", "Run All Tests" })
			{
				Assert.Contains(command, texts);
			}
		}

		[Fact]
		public void InstallWizardInstallsTheFrameworkThroughItsPages()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			WizardResult result = null;
			var pages = new List<string>();

			GuiHostRunner.Run(mainWindow =>
			{
				var wizard = Create<TestFrameworkInstallWizard>();
				wizard.ConnectionSupport = Connect(dataFile);
				wizard.Database = "SampleDb";
				result = Drive(wizard, pages, Path.Combine(Path.GetDirectoryName(dataFile), "install-wizard.png"));
			});

			Assert.Equal(WizardResultState.Successful, result.State);
			Assert.Contains(ScriptLoader.FrameworkVersion.ToString(), result.Description);
			// Only the first and last pages are compared; pages between them may vary.
			Assert.Equal(new[] { "TestFrameworkTargetPage", "FinishPage" }, new[] { pages.First(), pages.Last() });
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			Assert.Contains(log, c => c.StartsWith("CREATE PROCEDURE tSQLt.RunWithXmlResults", StringComparison.Ordinal));
		}

		[Fact]
		public void UninstallWizardRunsTheUninstallScriptAtOnce()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			WizardResult result = null;
			var pages = new List<string>();

			GuiHostRunner.Run(mainWindow =>
			{
				result = Drive(new UninstallTestFrameworkWizard(Connect(dataFile), "SampleDb"), pages);
			});

			Assert.Equal(WizardResultState.Successful, result.State);
			// No input page: it executes as soon as it is shown.
			Assert.Equal("FinishPage", pages.Last());
			// Every recorded page must be a progress or finish page, showing the wizard had no
			// input page.
			Assert.All(pages, p => Assert.Contains(p, new[] { "ProgressPage", "FinishPage" }));
			Assert.Contains(TestSupportFiles.ReadLog(dataFile), c => c.Contains("DROP SCHEMA tSQLt;"));
		}

		[Fact]
		public void SampleDatabaseWizardCreatesTheDatabaseThenItsTests()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			WizardResult result = null;
			var pages = new List<string>();

			GuiHostRunner.Run(mainWindow =>
			{
				result = Drive(new InstallSampleDatabaseWizard { ConnectionSupport = Connect(dataFile) }, pages);
			});

			Assert.Equal(WizardResultState.Successful, result.State);
			Assert.Equal(new[] { "InstallSampleDatabaseTargetPage", "FinishPage" }, new[] { pages.First(), pages.Last() });
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			// FindIndex gives -1 when no line matches, which the next assert rejects.
			int header = log.FindIndex(c => c.Contains("CREATE DATABASE tSQLt_Example;"));
			Assert.True(header >= 0);
			// The test's CREATE must come after CREATE DATABASE in the log.
			Assert.True(log.FindIndex(c => c.Contains("CREATE PROCEDURE SampleTests.[test AddNumbers subtracts]")) > header);
		}

		[Fact]
		public void AddTestWizardCreatesTheClassAndTheTest()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			WizardResult result = null;
			var pages = new List<string>();

			GuiHostRunner.Run(mainWindow =>
			{
				var wizard = Create<AddNewTestWizard>(Connect(dataFile), "SampleDb", "NewTests");
				// The entered name becomes the procedure name prefixed with "test ".
				result = Drive(wizard, pages, null, page => page.Controls.Find("teTestName", true)[0].Text = "it works");
			});

			Assert.Equal(WizardResultState.Successful, result.State);
			Assert.Equal(new[] { "AddTestPage", "FinishPage" }, new[] { pages.First(), pages.Last() });
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			// Matched as a whole logged line, not a substring.
			Assert.Contains("IF SCHEMA_ID(N'NewTests') IS NULL EXEC tSQLt.NewTestClass @ClassName=N'NewTests';", log);
			Assert.Contains(log, c => c.Contains("CREATE PROCEDURE [NewTests].[test it works]"));
		}

		/// <summary>
		/// Add New Test on a database without the framework: the user agrees to install it, the
		/// install fails with a database error, and the wizard ends in that error without creating
		/// the class or the test.
		/// </summary>
		[Fact]
		public void AddTestWizardCreatesNothingWhenTheFrameworkInstallFails()
		{
			string dataFile = TestSupportFiles.Copy("noframework.standin");
			// Appends a match and error rule to the copied data file, so the install's CREATE
			// FUNCTION tSQLt.Info() gets error 2714 back.
			File.AppendAllText(dataFile, "\nmatch: CREATE FUNCTION tSQLt.Info()\nerror: 2714 | There is already an object named 'Info' in the database.\n");
			WizardResult result = null;
			var pages = new List<string>();

			GuiHostRunner.Run(mainWindow =>
			{
				var wizard = Create<AddNewTestWizard>(Connect(dataFile), "SampleDb", "NewTests");
				// "Yes" answers the prompt to install the missing framework.
				GuiSteps.AnswerMessages(texts => result = Drive(wizard, pages, null, page => page.Controls.Find("teTestName", true)[0].Text = "it works"), "Yes");
			});

			Assert.Equal(WizardResultState.Error, result.State);
			Assert.Equal("There is already an object named 'Info' in the database.", result.Description);
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			Assert.Contains(log, c => c.StartsWith("CREATE FUNCTION tSQLt.Info()", StringComparison.Ordinal));
			// Neither the class nor the test may be sent after the failed install.
			Assert.DoesNotContain(log, c => c.Contains("EXEC tSQLt.NewTestClass @ClassName=N'NewTests'") || c.Contains("[NewTests].[test it works]"));
		}
	}
}
