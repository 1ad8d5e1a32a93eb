using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.SqlServer.View;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.Copilot
{
	/// <summary>
	/// The SQL Server Copilot window (007) in the GUI host started as the launcher starts it.
	/// </summary>
	[Collection("ServiceManager")]
	public class CopilotToolWindowGuiTests
	{
		/// <summary>
		/// The window shows the licence notice; shown, it takes the current connection
		/// and database, so behind its check the conversation's tool call
		/// reads that database's catalogue. Both are selected in the Database Explorer.
		/// </summary>
		[Fact]
		public void UnlicensedCopyShowsTheLicenceNoticeAndTheChatAsksAboutTheCurrentConnection()
		{
			string dataFile = CopilotFiles.Copy("copilot.standin");
			string[] requests = CopilotFiles.WithService(CopilotFiles.Copy("chat.copilot"), () => GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=master");
				GuiSteps.SelectDatabase("Shop");
				ToolStripMenuItem command = ((MainForm)mainWindow).FindMenuItem("View", Devart.SytaTor.CopilotSR.CopilotWindowCaption);
				Assert.NotNull(command);
				command.PerformClick();
				Application.DoEvents();
				var host = (ToolWindowHost)ServiceManager.Windows.FindToolWindow(new System.Guid("24807753-6BA9-4D2C-817C-B960D91B4B30"));
				var window = Assert.IsType<SqlServerCopilotToolWindow>(host.Control);

				Assert.Equal(new Devart.SytaTor.Copilot.Resources.UiResources().NotLicensed, window.Notice);
				Assert.Equal("Shop", window.Context.Database);
				Assert.False(window.Controls.Find("sendButton", true).Single().Enabled);

				// Behind the window's check: the message the window would send.
				CopilotModel model = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<CopilotModel>();
				model.Clear();
				Assert.Equal("T has the columns id and name.", Task.Run(() => model.SendAsync("columns of T?", CancellationToken.None)).Result);
			}));
			Assert.Contains("dbo.T.id", requests[1]);
			// The tool read the catalogue of the database selected in the explorer.
			Assert.Contains("USE [Shop]", StandInFiles.ReadLog(dataFile));
		}
	}
}
