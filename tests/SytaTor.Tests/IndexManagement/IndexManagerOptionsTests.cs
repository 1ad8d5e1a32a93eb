using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.UI.Forms.Options;
using Devart.Windows.Forms.XtraEditors;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.IndexManagement
{
	/// <summary>
	/// The options of 013 and 011: Index Manager > General edits the "SqlIndexManagerOptions"
	/// group (defaults 10/30/100/true/false) and is listed once in the GUI host's Options dialog,
	/// where the two 011 notification pages are listed too.
	/// </summary>
	[Collection("ServiceManager")]
	public class IndexManagerOptionsTests
	{
		/// <summary>
		/// The GUI host adds no edition features, so the "IndexManager" options are not in its
		/// Options dialog; the page is made here the way the dialog makes it, once the command-line
		/// host (which adds the edition's features) has loaded the modules and their option groups.
		/// </summary>
		private static void WithIndexManagerPage(Action<OptionPage> steps)
		{
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				TextWriter savedOut = Console.Out;
				Console.SetOut(new StringWriter());
				try
				{
					host.Start(new[] { "/?" });
				}
				finally
				{
					Console.SetOut(savedOut);
					Environment.ExitCode = 0;
				}
				Type pageType = Type.GetType("IndexManagement.IndexManagerOptionPage, Devart.SytaTor.IndexManager", true);
				using (OptionPage page = (OptionPage)Activator.CreateInstance(pageType, true))
				{
					steps(page);
				}
			}
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void IndexManagerPageAppliesItsValuesToTheGroupAndResetsThem()
		{
			WithIndexManagerPage(page =>
			{
				page.LoadToControls();
				Assert.Equal(10m, Find<DSpinEdit>(page, "edReorganizeThreshold").Value);
				Assert.Equal(30m, Find<DSpinEdit>(page, "edRebuildThreshold").Value);
				Assert.Equal(100m, Find<DSpinEdit>(page, "edMinimumIndexSize").Value);
				Assert.True(Find<DCheckEdit>(page, "chkSortInTempdb").Checked);
				Assert.False(Find<DCheckEdit>(page, "chkOnline").Checked);

				// Reorganize is kept below rebuild: 40 moves rebuild to 41.
				Find<DSpinEdit>(page, "edReorganizeThreshold").Value = 40;
				Assert.Equal(41m, Find<DSpinEdit>(page, "edRebuildThreshold").Value);
				Find<DSpinEdit>(page, "edMinimumIndexSize").Value = 250;
				Find<DCheckEdit>(page, "chkOnline").Checked = true;
				page.ApplyChanges();

				IOptionGroup group = ServiceManager.Options.GetOptionGroup("SqlIndexManagerOptions");
				Assert.Equal(40, group.GetValue<int>("ReorganizeThreshold"));
				Assert.Equal(41, group.GetValue<int>("RebuildThreshold"));
				Assert.Equal(250L, group.GetValue<long>("MinimumIndexSize"));
				Assert.True(group.GetValue<bool>("Online"));

				// A discarded edit leaves the group as it was.
				page.LoadToControls();
				Find<DSpinEdit>(page, "edMinimumIndexSize").Value = 999;
				page.DiscardChanges();
				Assert.Equal(250L, group.GetValue<long>("MinimumIndexSize"));

				// Reset shows the defaults.
				page.LoadToControls();
				page.ResetPageToDefault(group.Clone());
				Assert.Equal(10m, Find<DSpinEdit>(page, "edReorganizeThreshold").Value);
				Assert.Equal(30m, Find<DSpinEdit>(page, "edRebuildThreshold").Value);
				Assert.Equal(100m, Find<DSpinEdit>(page, "edMinimumIndexSize").Value);
				Assert.False(Find<DCheckEdit>(page, "chkOnline").Checked);
				page.DiscardChanges();
				Assert.Equal(40, group.GetValue<int>("ReorganizeThreshold"));
			});
		}

		[Fact]
		public void NotificationsPagesAreListedInBothPlacesAndIndexManagerGeneralOnce()
		{
			GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.WithOptionsDialog((MainForm)mainWindow, dialog =>
				{
					TreeNode general = dialog.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Notifications");
					TreeNode documents = dialog.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Documents");
					TreeNode inDocuments = documents.Nodes.Cast<TreeNode>().Single(n => n.Text == "Notifications");

					dialog.Tree.SelectedNode = general;
					Assert.Equal("ExecutionWarningsOptions.NotificationsOptionsPage", dialog.SelectedPage.GetType().FullName);
					dialog.Tree.SelectedNode = inDocuments;
					Assert.Equal("ExecutionWarningsOptions.DocumentsOptionsPage", dialog.SelectedPage.GetType().FullName);

					TreeNode indexManager = dialog.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text.Replace(" ", string.Empty) == "IndexManager");
					dialog.Tree.SelectedNode = indexManager.Nodes.Cast<TreeNode>().Single(n => n.Text == "General");
					Assert.Equal("IndexManagement.IndexManagerOptionPage", dialog.SelectedPage.GetType().FullName);
				});
			});
		}
	}
}
