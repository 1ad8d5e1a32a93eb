using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Xunit;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// Job 1: the GUI host started as the launcher starts it: the main window carries the product's
	/// name and the commands of the loaded modules; a command runs its module's handler; closing
	/// the window raises Shell.Closing and detaches the modules.
	/// </summary>
	[Collection("ServiceManager")]
	public class GuiHostTests
	{
		[Fact]
		public void MainWindowShowsTheModulesCommandsAndClosingDetachesThem()
		{
			int closing = GuiTestModule.ClosingCount;
			int detached = GuiTestModule.DetachCount;
			string productName = new ProductInfoService().GetString(ProductInfoString.ProductName);

			GuiHostRunner.Run(mainWindow =>
			{
				Assert.Equal(productName, mainWindow.Text);
				Assert.Equal(IdeType.Standalone, ServiceManager.Shell.IdeType);
				MainForm form = (MainForm)mainWindow;
				Assert.NotNull(form.FindMenuItem("&Tools", "&Options..."));
				ToolStripMenuItem command = form.FindMenuItem(GuiTestModule.MenuText, GuiTestModule.CommandText);
				Assert.NotNull(command);
				command.PerformClick();
				Assert.Contains(GuiTestModule.OutputText, form.GetOutput("General"));
				Assert.Equal(detached, GuiTestModule.DetachCount);
			});

			Assert.Equal(closing + 1, GuiTestModule.ClosingCount);
			Assert.Equal(detached + 1, GuiTestModule.DetachCount);
		}

		[Fact]
		public void ACommandWithoutAHandlerIsDisabled()
		{
			CommandRouter router = new CommandRouter(new[] { new CommandDefinition { Name = "Nobody", Group = "GuiTest", Text = "Nobody" } }, new CommandTarget[0]);
			ShellCommand command = router.Commands.Single();
			router.Update(command, null);
			Assert.False(command.Enabled);
			Assert.Equal(CommandStatus.NotHandled, router.Invoke(command, null));
		}
	}
}
