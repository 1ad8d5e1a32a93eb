using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DatabaseServices;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.IDE;
using Devart.SytaTor;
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
			GuiHostRunner.Run(mainWindow =>
			{
				DataConnectionService connections = (DataConnectionService)ServiceManager.GetService<IDataConnectionService>();
				DataConnection connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, TestSupportFiles.ConnectionString(dataFile)));
				connections.AddConnection(connection);
				SynchronizationContext saved = SynchronizationContext.Current;
				bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
				WindowsFormsSynchronizationContext.AutoInstall = false;
				SynchronizationContext.SetSynchronizationContext(new ThreadSynchronizationContext(mainWindow));
				try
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

					// Expanding the database loads its classes; selecting the class lists its tests.
					database.Expanded = true;
					WaitFor(() => database.Nodes.Count == 1);
					var testClass = (TestTreeNode)database.Nodes[0];
					Assert.Equal("SampleTests", testClass.GetModel().Name);
					tree.FocusedNode = testClass;
					var grid = Field<CustomGridControl>(view, "gridControl");
					WaitFor(() => grid.Rows.Count == 2);
					Application.DoEvents();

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
				}
				finally
				{
					SynchronizationContext.SetSynchronizationContext(saved);
					WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
					connections.RemoveConnection(connection);
				}
			});
		}

		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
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

		/// <summary>
		/// Runs the continuations of the presenter's awaits on the thread of this test's GUI host
		/// (Mono's WindowsFormsSynchronizationContext posts to the first GUI thread).
		/// </summary>
		private sealed class ThreadSynchronizationContext : SynchronizationContext
		{
			private readonly Control control;

			public ThreadSynchronizationContext(Control control)
			{
				this.control = control;
			}

			public override void Post(SendOrPostCallback d, object state)
			{
				control.BeginInvoke(d, state);
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				control.Invoke(d, state);
			}

			public override SynchronizationContext CreateCopy()
			{
				return new ThreadSynchronizationContext(control);
			}
		}
	}
}
