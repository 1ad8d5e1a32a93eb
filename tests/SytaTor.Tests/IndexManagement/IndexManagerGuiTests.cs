using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.IndexManager.SqlServer;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.IndexManagement
{
	/// <summary>
	/// The Index Manager document (013) in the GUI host started as the launcher starts it, over the
	/// SQL Server stand-in (indexes.standin: 40% of 500 pages, 15% of 500 pages, 90% of 50 pages).
	/// </summary>
	[Collection("ServiceManager")]
	public class IndexManagerGuiTests : IDisposable
	{
		private readonly string directory;
		private readonly string dataFile;

		public IndexManagerGuiTests()
		{
			directory = Path.Combine(Path.GetTempPath(), "sytator-indexgui-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			dataFile = Path.Combine(directory, "indexes.standin");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IndexManagement", "indexes.standin"), dataFile);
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

		/// <summary>
		/// Invokes the command through the shell's command router, with the object the command
		/// works on, as a menu of the Database Explorer does.
		/// </summary>
		private static CommandStatus Invoke(string name, string group, object instance)
		{
			ShellCommand command = (ShellCommand)ServiceManager.Commands.FindCommand(name, group);
			Assert.NotNull(command);
			FieldInfo field = ServiceManager.Commands.GetType().GetField("router", BindingFlags.Instance | BindingFlags.NonPublic);
			CommandRouter router = ((Func<CommandRouter>)field.GetValue(ServiceManager.Commands))();
			return router.Invoke(command, instance);
		}

		/// <summary>
		/// Mono's WindowsFormsSynchronizationContext posts through one control, made by the first
		/// UI thread of the process; the presenter's continuations (posted to the UI thread) would
		/// go to an ended thread when an earlier test started a GUI host. The control is made again
		/// on this host's UI thread.
		/// </summary>
		private static void PostToThisThread()
		{
			FieldInfo field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
			if (field == null)
			{
				return;
			}
			Control control = new Control();
			control.CreateControl();
			IntPtr handle = control.Handle;
			field.SetValue(null, control);
		}

		private static T FindControl<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void ShowIndexManagerAnalysesTheDatabaseIntoTheActionAndNoActionGrids()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				PostToThisThread();
				IDataConnectionSupport connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop")).ConnectionSupport;

				Invoke("ShowIndexManager", "IndexManager", new SelectedSubObjects(connection, "Shop", null, null));

				GridControl actionGrid = FindControl<GridControl>(mainWindow, "gcAction");
				GridControl noActionGrid = FindControl<GridControl>(mainWindow, "gcNoAction");
				GridView actionView = (GridView)actionGrid.MainView;
				GridView noActionView = (GridView)noActionGrid.MainView;
				Stopwatch watch = Stopwatch.StartNew();
				while (actionView.RowCount + noActionView.RowCount < 3 && watch.Elapsed < TimeSpan.FromSeconds(20))
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}

				Assert.Equal(2, actionView.RowCount);
				// ActionType holds IndexOperation: 1 Reorganize, 2 Rebuild.
				var actions = Enumerable.Range(0, actionView.RowCount).ToDictionary(
					row => Convert.ToString(actionView.GetRowCellValue(row, "IndexName")),
					row => Convert.ToInt32(actionView.GetRowCellValue(row, "ActionType")));
				Assert.Equal(new[] { "IX_Orders_Customer", "PK_Orders" }, actions.Keys.OrderBy(k => k));
				Assert.Equal(2, actions["IX_Orders_Customer"]);
				Assert.Equal(1, actions["PK_Orders"]);
				for (int row = 0; row < actionView.RowCount; row++)
				{
					Assert.False(string.IsNullOrEmpty(Convert.ToString(actionView.GetRowCellValue(row, "Reason"))));
				}
				Assert.Equal(1, noActionView.RowCount);
				Assert.Equal("PK_Customers", Convert.ToString(noActionView.GetRowCellValue(0, "IndexName")));


				// The same target again brings the open document forward instead of a second one.
				Invoke("ShowIndexManager", "IndexManager", new SelectedSubObjects(connection, "Shop", null, null));
				Assert.Single(mainWindow.Controls.Find("gcAction", true));
			});
		}
	}
}
