using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Xunit;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// The GUI host started as the launcher starts it: the main window carries the product's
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
				Assert.Equal("GuiTestWrite", ServiceManager.Commands.FindCommand("GuiTestWrite", "GuiTest").Name);
				Assert.True(ServiceManager.Modules.IsModuleRegistered(new System.Guid("5A0F3C41-6D0B-4B8E-9A52-3C1E2B7D9F10")));
				command.PerformClick();
				Assert.Contains(GuiTestModule.OutputText, form.GetOutput("General"));
				Assert.Equal(detached, GuiTestModule.DetachCount);
			});

			Assert.Equal(closing + 1, GuiTestModule.ClosingCount);
			Assert.Equal(detached + 1, GuiTestModule.DetachCount);
		}

		[Fact]
		public void DocumentsOpenInTabsAndCloseAgain()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				MainForm form = (MainForm)mainWindow;
				IDocument document = ServiceManager.Documents.CreateDocument("first.guitest", new Devart.Shell.Common.Document.DocumentData());
				ServiceManager.Windows.CreateDocumentWindow(document);
				Assert.Same(document, ServiceManager.Documents.FindDocument("FIRST.guitest"));
				Assert.Equal(new[] { "first.guitest" }, form.DocumentCaptions);

				ServiceManager.Documents.CloseDocument(document, SaveOptions.NoSave);
				Assert.Null(ServiceManager.Documents.FindDocument("first.guitest"));
				Assert.Empty(form.DocumentCaptions);
				// A factory id that no module exports makes no document.
				Assert.Throws<System.InvalidOperationException>(() => ServiceManager.Documents.CreateDocument("second.guitest", null, System.Guid.NewGuid()));
			});
		}

		/// <summary>
		/// An exception thrown while a window paints (a test panel shown in the main window) is
		/// reported as a command's error is, and the program goes on.
		/// </summary>
		[Fact]
		public void AnExceptionWhilePaintingIsReportedAndTheProgramGoesOn()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				MainForm form = (MainForm)mainWindow;
				bool thrown = false;
				Panel panel = new Panel { Dock = DockStyle.Fill };
				panel.Paint += delegate
				{
					if (!thrown)
					{
						thrown = true;
						throw new System.InvalidOperationException("The test panel cannot paint.");
					}
				};
				List<string> messages = GuiSteps.AnswerMessages(texts =>
				{
					form.Controls.Add(panel);
					panel.BringToFront();
					GuiSteps.WaitFor(() => texts.Count > 0, 10);
				});
				Assert.Equal(new[] { "The test panel cannot paint." }, messages);
				form.FindMenuItem(GuiTestModule.MenuText, GuiTestModule.CommandText).PerformClick();
				Assert.Contains(GuiTestModule.OutputText, form.GetOutput("General"));
			});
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
