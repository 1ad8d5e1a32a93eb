using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor.Copilot.SqlServer.View;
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
		[Fact]
		public void UnlicensedCopyShowsTheLicenceNotice()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				ToolStripMenuItem command = ((MainForm)mainWindow).FindMenuItem("View", Devart.SytaTor.CopilotSR.CopilotWindowCaption);
				Assert.NotNull(command);
				command.PerformClick();
				Application.DoEvents();
				var host = (ToolWindowHost)ServiceManager.Windows.FindToolWindow(new System.Guid("24807753-6BA9-4D2C-817C-B960D91B4B30"));
				var window = Assert.IsType<SqlServerCopilotToolWindow>(host.Control);

				Assert.Equal(new Devart.SytaTor.Copilot.Resources.UiResources().NotLicensed, window.Notice);
				Assert.False(window.Controls.Find("sendButton", true).Single().Enabled);
			});
		}
	}
}
