using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.UI.Server;
using Devart.SytaTor.Monitor.UI.WinForms;
using Devart.SytaTor.QueryProfiler;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// The GUI host loads the monitor module (its Monitor feature is one of the shell's
	/// common features); Database > Show Monitor opens the monitor document of the connection
	/// made and selected in the Database Explorer (New Connection) with its seven boards, and
	/// invoked again shows the same document; File > Close closes it and its queries stop.
	/// </summary>
	[Collection("ServiceManager")]
	public class MonitorModuleTests
	{
		[Fact]
		public void ShowMonitorOpensOneDocumentForTheExplorersConnection()
		{
			string dataFile = MonitorFiles.CopyStandIn("monitor.standin");
			MonitorGuiHost.Run(main =>
			{
				GuiSteps.Connect(MonitorFiles.ConnectionString(dataFile));

				ToolStripMenuItem showMonitor = ((MainForm)main).FindMenuItem("Database", MonitorSR.ShowMonitorMenuCmdText);
				Assert.NotNull(showMonitor);
				showMonitor.PerformClick();

				SqlMonitorDocument document = ServiceManager.Documents.OfType<SqlMonitorDocument>().Single();
				try
				{
					Assert.EndsWith(" - standin:" + dataFile, document.Moniker);
					Assert.NotNull(document.Window);
					MonitorControl monitorControl = (MonitorControl)document.Views[0].Control;
					Assert.Equal(7, MonitorGuiHost.FindAll<TabMarkerControl>(monitorControl).Count());
					Label waitingTasks = MonitorGuiHost.Find<Label>(monitorControl, "lbValue_overviewWaitingTasks");
					Assert.True(MonitorGuiHost.WaitFor(() => waitingTasks.Text == "7"), waitingTasks.Text);
					MonitorGuiHost.Capture(main, System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sytator-monitor-window.png"));

					showMonitor.PerformClick();
					Assert.Same(document, ServiceManager.Documents.OfType<SqlMonitorDocument>().Single());

					// File > Close closes the monitor, which sends no more queries.
					((MainForm)main).FindMenuItem("File", "Close").PerformClick();
					Assert.Empty(ServiceManager.Documents.OfType<SqlMonitorDocument>());
					Assert.Empty(((MainForm)main).DocumentCaptions);
					System.Threading.Thread.Sleep(1500);
					int sent = MonitorFiles.ReadLog(dataFile).Length;
					System.Threading.Thread.Sleep(3000);
					Assert.Equal(sent, MonitorFiles.ReadLog(dataFile).Length);
				}
				finally
				{
					document.Dispose();
				}
			});
		}
	}
}
