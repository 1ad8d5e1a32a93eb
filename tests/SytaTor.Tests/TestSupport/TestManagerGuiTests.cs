using System;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DatabaseServices;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;
using Devart.SytaTor.TestSupport.SqlServer.UI.Views;
using Devart.Windows.Forms.XtraBars;
using Devart.Windows.Forms.XtraTreeList;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.TestSupport
{
	/// <summary>
	/// The Test Manager window (028) in the GUI host started as the launcher starts it, on the SQL
	/// Server stand-in: opened from the Tools menu, the stand-in connection picked in its
	/// connection list, the database expanded and the test class selected, as a user does.
	/// </summary>
	[Collection("ServiceManager")]
	public class TestManagerGuiTests
	{
		[Fact]
		public void TestManagerListsTheDatabaseClassAndTests()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			string shot = Path.Combine(Path.GetDirectoryName(dataFile), "testmanager.png");
			RunWithConnection(dataFile, (mainWindow, connection) =>
			{
				var (view, tree, database, testClass) = ShowClassTests(mainWindow, connection);

				var tests = view.DataSource.GridModel.Select(t => t.Model.Name).OrderBy(n => n).ToArray();
				Assert.Equal(new[] { "test AddNumbers adds two numbers", "test AddNumbers subtracts" }, tests);
				Assert.StartsWith("SampleDb", database.Text);
				Assert.StartsWith("SampleTests", testClass.Text);

				mainWindow.Refresh();
				Application.DoEvents();
				System.Drawing.Rectangle screen = Screen.PrimaryScreen.Bounds;
				using (var bitmap = new System.Drawing.Bitmap(screen.Width, screen.Height))
				using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
				{
					graphics.CopyFromScreen(screen.Location, System.Drawing.Point.Empty, screen.Size);
					bitmap.Save(shot, ImageFormat.Png);
				}
				Assert.True(new FileInfo(shot).Length > 0);
			});
		}

		/// <summary>
		/// A run as ScheduleTests makes it once its licence check has passed (start and end on the
		/// GUI thread, the tests on a worker): the Test Results window lists both tests with their
		/// outcome, the failure's message and the counts.
		/// </summary>
		[Fact]
		public void TestResultsShowEachOutcomeAndTheCounts()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			RunWithConnection(dataFile, (mainWindow, connection) =>
			{
				IList<IDbObjectModel> tests = ServiceManager.GetService<ITestSupportService>().GetTestObjects(connection.ConnectionSupport, "SampleDb");
				ITestRunner runner = ServiceManager.GetService<ITestRunner>();
				BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
				runner.GetType().GetField("_cancellationTokenSource", flags).SetValue(runner, new CancellationTokenSource());
				runner.GetType().GetMethod("OnStarting", flags).Invoke(runner, new object[] { tests });
				var view = Assert.IsType<TestResultsView>(((ToolWindowHost)ServiceManager.Windows.FindToolWindow(ToolWindows.TestResults)).Control);
				Assert.True(view.DataSource.IsRunning);
				Assert.All(view.DataSource, test => Assert.Equal(TestStatus.Pending, test.Status));

				var execute = System.Threading.Tasks.Task.Run(() => runner.GetType().GetMethod("Execute", flags, null, new[] { typeof(IEnumerable<IDbObjectModel>) }, null).Invoke(runner, new object[] { tests }));
				WaitFor(() => execute.IsCompleted && view.DataSource.Progress == 2);
				runner.GetType().GetField("_cancellationTokenSource", flags).SetValue(runner, null);
				runner.GetType().GetMethod("OnEnded", flags).Invoke(runner, new object[] { tests });

				Assert.False(view.DataSource.IsRunning);
				Assert.Equal(1, view.DataSource.Passed);
				Assert.Equal(1, view.DataSource.Failed);
				TestResultModel failed = view.DataSource.Single(test => test.Status == TestStatus.Failed);
				Assert.Equal("AddNumbers(5, 3) is not 2.", failed.ErrorMessage);
				Assert.True(failed.IsChecked);
				Assert.Equal(TestStatus.Succeeded, view.DataSource.Single(test => test != failed).Status);
				Assert.Equal("2 ms", failed.ExecutionTime);
				Assert.Equal("3 ms", view.DataSource.Single(test => test != failed).ExecutionTime);
			});
		}

		/// <summary>
		/// Run Test and Run Test Class on a test procedure selected in the Database Explorer:
		/// expanding SampleDb lists its schemas with their tables, views, procedures and functions;
		/// the test's node (not the database's) enables both commands, which read the procedure's
		/// database, class and name and stop at the runner's licence check, whose refusal is shown;
		/// no test runs. Run All Tests with the test or its schema selected reads the database's
		/// tests and stops there too; Add New Test with the schema selected stops at its own check.
		/// </summary>
		[Fact]
		public void RunTestOnATestSelectedInTheExplorerStopsAtTheRunnersLicenceCheck()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			string refusal = null;
			string[] schemas = null;
			IDbProcedure procedure = null;
			List<string> messages = null;
			GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.PostToThisThread();
				refusal = Assert.Throws<System.ComponentModel.LicenseException>(() => ((ILicenseInfo)ServiceManager.Shell.ProductInfo).ValidateLicense(true)).Message;
				TreeView tree = GuiSteps.Connect(TestSupportFiles.ConnectionString(dataFile));
				ToolStripMenuItem runTest = ((MainForm)mainWindow).FindMenuItem("Tools", TestSupportSR.RunTest);
				ToolStripMenuItem runTestClass = ((MainForm)mainWindow).FindMenuItem("Tools", TestSupportSR.RunTestClass);
				ToolStripMenuItem runAll = ((MainForm)mainWindow).FindMenuItem("Tools", TestSupportSR.RunAllTests);
				GuiSteps.SelectDatabase("SampleDb");
				Assert.False(GuiSteps.IsEnabled(runTest) || GuiSteps.IsEnabled(runTestClass));

				procedure = Assert.IsAssignableFrom<IDbProcedure>(GuiSteps.SelectObject("SampleDb", "SampleTests", "test AddNumbers adds two numbers"));
				schemas = tree.SelectedNode.Parent.Parent.Nodes.Cast<TreeNode>().Select(n => n.Text + ": " + string.Join(", ", n.Nodes.Cast<TreeNode>().Select(o => o.Text))).ToArray();
				Assert.True(GuiSteps.IsEnabled(runTest) && GuiSteps.IsEnabled(runTestClass));
				messages = GuiSteps.AnswerMessages(texts =>
				{
					runTest.PerformClick();
					GuiSteps.WaitFor(() => texts.Count > 0, 20);
					runTestClass.PerformClick();
					GuiSteps.WaitFor(() => texts.Count > 1, 20);
					runAll.PerformClick();
					GuiSteps.WaitFor(() => texts.Count > 2, 10);
					tree.SelectedNode = tree.SelectedNode.Parent;
					runAll.PerformClick();
					GuiSteps.WaitFor(() => texts.Count > 3, 10);
					((MainForm)mainWindow).FindMenuItem("Tools", TestSupportSR.AddTest).PerformClick();
					GuiSteps.WaitFor(() => texts.Count > 4, 20);
				});
			});

			Assert.Equal(new[] { "dbo: Numbers, NumberSums, AddNumbers", "SampleTests: test AddNumbers adds two numbers, test AddNumbers subtracts" }, schemas);
			Assert.Equal(new[] { "SampleDb", "SampleTests", "test AddNumbers adds two numbers" }, new[] { procedure.Owner, procedure.SchemaName, procedure.Name });
			Assert.Equal(new[] { refusal, refusal, refusal, refusal, refusal }, messages);
			List<string> log = TestSupportFiles.ReadLog(dataFile);
			Assert.Contains(log, c => c.Contains("FROM tSQLt.Tests"));
			Assert.DoesNotContain(log, c => c.Contains("RunWithXmlResults"));
		}

		/// <summary>
		/// Starts the GUI host with the stand-in connected in the Database Explorer and runs the
		/// steps, with the presenter's awaits continued on the host's thread.
		/// </summary>
		private static void RunWithConnection(string dataFile, Action<Form, DataConnection> steps)
		{
			GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.Connect(TestSupportFiles.ConnectionString(dataFile));
				DataConnection connection = (DataConnection)ServiceManager.GetService<IExplorerService>().CurrentConnection;
				SynchronizationContext saved = SynchronizationContext.Current;
				bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
				WindowsFormsSynchronizationContext.AutoInstall = false;
				SynchronizationContext.SetSynchronizationContext(new ThreadSynchronizationContext(mainWindow));
				try
				{
					steps(mainWindow, connection);
				}
				finally
				{
					SynchronizationContext.SetSynchronizationContext(saved);
					WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
				}
			});
		}

		/// <summary>
		/// Opens the Test Manager from the Tools menu, picks the connection in its list, expands the
		/// database (after the given step, if any) and selects the test class, as a user does;
		/// returns when its two tests show.
		/// </summary>
		private static (TestManagerView, DTreeList, TestTreeNode, TestTreeNode) ShowClassTests(Form mainWindow, DataConnection connection, Action beforeExpand = null)
		{
			ToolStripMenuItem command = ((MainForm)mainWindow).FindMenuItem("Tools", TestSupportSR.ManageTests);
			Assert.NotNull(command);
			command.PerformClick();
			Application.DoEvents();
			var host = (ToolWindowHost)ServiceManager.Windows.FindToolWindow(ToolWindows.TestManager);
			var view = Assert.IsType<TestManagerView>(host.Control);

			// The user opens the connection list and picks the stand-in connection.
			var connectionList = Field<DBarEditItem>(view, "cbConnectionList");
			Assert.True(connectionList.ShowEditor());
			var items = ((Devart.SytaTor.Controls.RepositoryItemConnectionComboBox)connectionList.Edit).Items;
			connectionList.EditValue = items.Single(i => i.Value == connection.ConnectionSupport).Value;

			var tree = Field<DTreeList>(view, "tlClasses");
			WaitFor(() => tree.Nodes.Count == 1 && view.Enabled);
			var database = (TestTreeNode)tree.Nodes[0];
			Assert.Equal("SampleDb", database.GetModel().Name);
			beforeExpand?.Invoke();

			// Expanding the database loads its classes; selecting the class lists its tests.
			// The tree may raise BeforeExpand more than once; the loads it starts settle first.
			database.Expanded = true;
			WaitFor(() => database.Nodes.Count == 1);
			Settle();
			var testClass = (TestTreeNode)database.Nodes[0];
			Assert.Equal("SampleTests", testClass.GetModel().Name);
			tree.FocusedNode = testClass;
			var grid = Field<CustomGridControl>(view, "gridControl");
			WaitFor(() => grid.Rows.Count == 2);
			Settle();

			return (view, tree, database, testClass);
		}

		/// <summary>
		/// In the Test Manager: renaming the class (its tree editor) to nothing is refused with an
		/// error box; renaming it sends tSQLt.RenameClass, and then deleting a test (confirmed with
		/// Yes) and running the other take the new name; deleting the class sends tSQLt.DropClass;
		/// Open Test stops at its licence check.
		/// </summary>
		[Fact]
		public void DeleteAndRenameSendTheirStatementsAndOpenTestChecksTheLicence()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			string deleted = null, kept = null;
			var pressed = new List<string>();
			RunWithConnection(dataFile, (mainWindow, connection) =>
			{
				var (view, tree, database, testClass) = ShowClassTests(mainWindow, connection);

				Assert.Throws<System.ComponentModel.LicenseException>(() => Field<DevExpress.XtraBars.BarItem>(view, "btOpenTest").PerformClick());

				using (Answer(mainWindow, pressed))
				{
					Rename(view, tree, testClass, "");
					Assert.Equal(new[] { "OK" }, pressed);
					Assert.Equal("SampleTests", testClass.GetModel().Name);
					Rename(view, tree, testClass, "RenamedTests");

					var grid = Field<CustomGridControl>(view, "gridControl");
					var gridView = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
					grid.Focus();
					gridView.FocusedRowHandle = 1;
					Application.DoEvents();
					deleted = ((TestViewModel)gridView.GetRow(1)).Model.Name;
					Field<DevExpress.XtraBars.BarItem>(view, "btDeleteTest").PerformClick();
					WaitFor(() => view.DataSource.GridModel.Count() == 1);

					// The run as the runner makes it once its licence check has passed.
					IDbObjectModel test = view.DataSource.GridModel.Single().Model;
					kept = test.Name;
					ITestRunner runner = ServiceManager.GetService<ITestRunner>();
					BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
					runner.GetType().GetField("_cancellationTokenSource", flags).SetValue(runner, new CancellationTokenSource());
					runner.GetType().GetMethod("Execute", flags, null, new[] { typeof(IEnumerable<IDbObjectModel>) }, null).Invoke(runner, new object[] { new[] { test } });
					runner.GetType().GetField("_cancellationTokenSource", flags).SetValue(runner, null);

					Field<DevExpress.XtraBars.BarItem>(view, "btDeleteTestClass").PerformClick();
					WaitFor(() => database.Nodes.Count == 0);
				}
			});

			List<string> log = TestSupportFiles.ReadLog(dataFile);
			Assert.Single(log, line => line.Contains("tSQLt.RenameClass"));
			Assert.Contains("EXEC tSQLt.RenameClass N'[SampleTests]', N'[RenamedTests]';", log);
			Assert.Contains(log, line => line.Contains("DROP PROCEDURE [RenamedTests].[" + deleted + "];"));
			Assert.Contains(log, line => line.Contains("RunWithXmlResults N'[RenamedTests].[" + kept + "]'"));
			Assert.Contains(log, line => line.Contains("EXEC tSQLt.DropClass N'RenamedTests';"));
		}

		/// <summary>
		/// The connection's objects are read again (as after a test is made) while the database is
		/// listed but not expanded; deleting its class then still takes the class off the tree.
		/// </summary>
		[Fact]
		public void DeleteClassAfterTheObjectsAreReadAgainTakesItOffTheTree()
		{
			string dataFile = TestSupportFiles.Copy("testsupport.standin");
			RunWithConnection(dataFile, (mainWindow, connection) =>
			{
				var (view, tree, database, testClass) = ShowClassTests(mainWindow, connection, () => ServiceManager.GetService<ITestSupportService>().GetObjects(connection.ConnectionSupport, true));
				using (Answer(mainWindow, new List<string>()))
				{
					Field<DevExpress.XtraBars.BarItem>(view, "btDeleteTestClass").PerformClick();
					WaitFor(() => database.Nodes.Count == 0);
				}
			});

			Assert.Contains(TestSupportFiles.ReadLog(dataFile), line => line.Contains("EXEC tSQLt.DropClass N'SampleTests';"));
		}

		/// <summary>
		/// Renames the class in the tree's editor (Rename Test Class), as a user types the name.
		/// </summary>
		private static void Rename(TestManagerView view, DTreeList tree, TestTreeNode testClass, string name)
		{
			tree.Focus();
			tree.FocusedNode = testClass;
			Field<DevExpress.XtraBars.BarItem>(view, "btRenameClass").PerformClick();
			TextBox editor = tree.Controls.OfType<TextBox>().Single(box => box.Visible);
			editor.Text = name;
			testClass.EndEdit(false);
			Application.DoEvents();
		}

		/// <summary>
		/// Presses Yes (or OK) on each message box that opens while the steps run, and notes which.
		/// </summary>
		private static IDisposable Answer(Form mainWindow, List<string> pressed)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					Button button = form != mainWindow && form.Visible && !form.Disposing ? Descendants(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text == "OK") : null;
					if (button != null)
					{
						pressed.Add(button.Text.Replace("&", ""));
						form.BeginInvoke(new MethodInvoker(button.PerformClick));
					}
				}
			};
			timer.Start();
			return timer;
		}

		private static IEnumerable<Control> Descendants(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control descendant in Descendants(child))
				{
					yield return descendant;
				}
			}
		}

		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// Pumps the GUI thread's messages for a moment, so that loads still under way finish.
		/// </summary>
		private static void Settle()
		{
			DateTime until = DateTime.Now.AddMilliseconds(400);
			while (DateTime.Now < until)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Pumps the GUI thread's messages (the presenter's loads finish there) until the condition
		/// holds, for at most 20 seconds.
		/// </summary>
		private static void WaitFor(Func<bool> condition)
		{
			DateTime until = DateTime.Now.AddSeconds(20);
			while (!condition())
			{
				if (DateTime.Now > until)
				{
					throw new TimeoutException("The Test Manager did not load in time.");
				}
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}
}
