using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor.Shell.Options;
using DevExpress.XtraTab;
using Xunit;

namespace SytaTor.Tests.Gui
{
	/// <summary>
	/// Tools > Options in the GUI host lists Environment > Tabs and Windows (022's page);
	/// OK (inside the dialog, as Cancel is) saves the page's values into the "Shell" option group
	/// and the settings file the product info names; reopening the dialog shows the saved values.
	/// </summary>
	[Collection("ServiceManager")]
	public class OptionsDialogTests : IDisposable
	{
		private readonly string settingsFile = new ProductInfoService().GetString(ProductInfoString.SettingsFileName);

		public OptionsDialogTests()
		{
			File.Delete(settingsFile);
		}

		public void Dispose()
		{
			File.Delete(settingsFile);
		}

		private static TabsAndWindowsOptionsPage SelectTabsAndWindows(OptionsDialog dialog)
		{
			TreeNode environment = dialog.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Environment");
			TreeNode page = environment.Nodes.Cast<TreeNode>().Single(n => n.Text == "Tabs and Windows");
			dialog.Tree.SelectedNode = page;
			return Assert.IsType<TabsAndWindowsOptionsPage>(dialog.SelectedPage);
		}

		[Fact]
		public void TabsAndWindowsPageSavesToTheShellGroupAndTheSettingsFile()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				MainForm mainForm = (MainForm)mainWindow;
				GuiSteps.WithOptionsDialog(mainForm, dialog =>
				{
					TabsAndWindowsOptionsPage page = SelectTabsAndWindows(dialog);
					// The defaults of the product's Shell group.
					Assert.Equal(TabHeaderLocation.Top, page.ViewModel.TabLayout);
					Assert.Equal(250, page.ViewModel.MaxTabWidth);
					page.ViewModel.TabLayout = TabHeaderLocation.Left;
					page.ViewModel.MaxTabWidth = 180;
					page.ViewModel.TitleToTheRight = false;
					page.ViewModel.DirtyIndicator = new DirtyIndicator('+');
					// OK and Cancel lie inside the dialog, where a mouse can press them; OK saves.
					Button ok = (Button)dialog.AcceptButton;
					foreach (Button button in new[] { ok, (Button)dialog.CancelButton })
					{
						System.Drawing.Rectangle bounds = dialog.RectangleToClient(button.RectangleToScreen(button.ClientRectangle));
						Assert.True(dialog.ClientRectangle.Contains(bounds), button.Text + " lies at " + bounds + " outside " + dialog.ClientRectangle);
					}
					ok.PerformClick();
				});

				IOptionGroup shell = ServiceManager.Options.GetOptionGroup("Shell");
				Assert.Equal(TabHeaderLocation.Left, shell.GetValue<TabHeaderLocation>("TabLayout"));
				Assert.Equal(180, shell.GetValue<int>("MaxTabWidth"));
				Assert.True(shell.GetValue<bool>("TitleToTheLeft"));
				Assert.Equal('+', shell.GetValue<char>("DirtyIndicator"));
				Assert.True(File.Exists(settingsFile));

				GuiSteps.WithOptionsDialog(mainForm, dialog =>
				{
					TabsAndWindowsOptionsPage page = SelectTabsAndWindows(dialog);
					Assert.Equal(TabHeaderLocation.Left, page.ViewModel.TabLayout);
					Assert.Equal(180, page.ViewModel.MaxTabWidth);
					Assert.True(page.ViewModel.TitleToTheLeft);
				});
			});

			// A later start reads the saved values from the settings file.
			OptionsService options = new OptionsService(settingsFile);
			options.AddGroup("Shell", typeof(Devart.SytaTor.Studio.SqlServerShellOptionGroup));
			Assert.Equal(TabHeaderLocation.Left, options.GetOptionGroup("Shell").GetValue<TabHeaderLocation>("TabLayout"));
			Assert.Equal(180, options.GetOptionGroup("Shell").GetValue<int>("MaxTabWidth"));
		}

		[Fact]
		public void CancelledEditLeavesTheGroupAsItWas()
		{
			OptionsService options = new OptionsService(settingsFile);
			options.AddGroup("Shell", typeof(Devart.SytaTor.Studio.SqlServerShellOptionGroup));
			IOptionGroup edit = options.StartEditGroup("Shell");
			edit.SetValue("MaxTabWidth", 99);
			options.FinishEditGroup("Shell", false);

			Assert.Equal(250, options.GetOptionGroup("Shell").GetValue<int>("MaxTabWidth"));
			Assert.False(File.Exists(settingsFile));
		}
	}
}
