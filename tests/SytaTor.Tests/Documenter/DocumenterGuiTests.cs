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
using Devart.SytaTor.Documenter;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using SytaTor.Tests.Shell;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The documenter document (009) in the GUI host started as the launcher starts it: the New
	/// Documentation command opens it on the connection made in the Database Explorer to a
	/// stand-in (shopcatalog.standin), its tree shows the view models of the server and databases
	/// (the provider's factory), the preview shows the selected node's page with its sections to
	/// include, Generate writes the HTML of the checked database, File > Save As writes a .ddoc
	/// project that File > Open opens again and that documents the same through /projfile, and
	/// Save Command Line shows the "document" command line.
	/// </summary>
	[Collection("ServiceManager")]
	public class DocumenterGuiTests
	{
		/// <summary>
		/// Connects to the stand-in in the Database Explorer, opens the document with Database >
		/// New Documentation and returns its tree; the Shop database is checked.
		/// </summary>
		private static TreeView OpenDocument(Form mainWindow, string dataFile, out DocumentControl document)
		{
			GuiSteps.PostToThisThread();
			GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=Shop");
			((MainForm)mainWindow).FindMenuItem("Database", DocumenterSR.NewDocumentationCommandText).PerformClick();
			TreeView tree = (TreeView)mainWindow.Controls.Find("tvDocumentation", true).Single();
			GuiSteps.WaitFor(() => tree.Nodes.Count > 0, 30);
			Control parent = tree;
			while (!(parent is DocumentControl))
				parent = parent.Parent;
			document = (DocumentControl)parent;
			FindShop(tree).Checked = true;
			document.Properties.Options.Path = Path.GetDirectoryName(dataFile);
			document.Properties.Options.Output = "Docs";
			return tree;
		}

		private static TreeNode FindShop(TreeView tree)
		{
			return tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Shop");
		}

		private static void Generate(Form mainWindow, DocumentControl document)
		{
			System.Threading.Tasks.Task previous = document.Generation;
			((Button)mainWindow.Controls.Find("btnGenerate", true).Single()).PerformClick();
			GuiSteps.WaitFor(() => document.Generation != null && document.Generation != previous && document.Generation.IsCompleted, 30);
			Assert.True(document.Generation.Status == System.Threading.Tasks.TaskStatus.RanToCompletion, document.Generation.Exception?.ToString());
		}

		[Fact]
		public void NewDocumentationShowsTheTreeAndGeneratesHtml()
		{
			string dataFile = StandInFiles.Copy("shopcatalog.standin", "Documenter");
			string folder = Path.GetDirectoryName(dataFile);
			string commandText = null;
			string project = Path.Combine(folder, "saved.ddoc");
			string[] written = null;
			GuiHostRunner.Run(mainWindow =>
			{
				DocumentControl document;
				TreeView tree = OpenDocument(mainWindow, dataFile, out document);
				Assert.Equal("Cover Page", tree.Nodes[0].Text);
				Assert.Contains(tree.Nodes[1].Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "master");
				Generate(mainWindow, document);
				written = Directory.GetFiles(Path.Combine(folder, "Docs"), "*", SearchOption.AllDirectories);

				Assert.True(File.Exists(Path.Combine(folder, "Docs", "main.html")));
				Assert.Contains("customer", SqlDocumenterCommandLineTests.Page(folder, "Orders.html"));
				// The described database shows its objects in the tree; its view model (the SQL
				// Server factory's) offers the sections of its objects' pages, and the preview shows
				// them with their toggles.
				TreeNode shop = FindShop(tree);
				Assert.Contains(shop.Nodes.Cast<TreeNode>(), n => n.Text == "Schemas");
				tree.SelectedNode = shop;
				Assert.Equal("DatabaseViewModel", document.SelectedViewModel.GetType().Name);
				Assert.Contains("Sections to Include", document.PreviewHtml);
				Assert.Contains("id=\"Tables.Permissions\"", document.PreviewHtml);
				// The server's view model offers the sections of its databases' objects too.
				tree.SelectedNode = tree.Nodes[1];
				Assert.Equal("ServerViewModel", document.SelectedViewModel.GetType().Name);
				Assert.Contains("id=\"Tables.Permissions\"", document.PreviewHtml);
				tree.SelectedNode = tree.Nodes[0];
				Assert.Contains("id=\"TitleImage\"", document.PreviewHtml);

				// File > Save As writes the project; closed, it opens with File > Open into a
				// documenter window with its connection, output and checked database.
				DocumenterDocument documenter = ServiceManager.Documents.OfType<DocumenterDocument>().Single();
				GuiSteps.ChooseFile(project);
				((MainForm)mainWindow).FindMenuItem("File", "Save As...").PerformClick();
				Assert.Equal(project, documenter.Moniker);
				ServiceManager.Documents.CloseDocument(documenter, SaveOptions.NoSave);
				GuiSteps.ChooseFile(project);
				((MainForm)mainWindow).FindMenuItem("File", "Open...").PerformClick();
				DocumenterDocument opened = ServiceManager.Documents.OfType<DocumenterDocument>().Single();
				TreeView openedTree = (TreeView)opened.Control.Controls.Find("tvDocumentation", true).Single();
				GuiSteps.WaitFor(() => openedTree.Nodes.Count > 1, 30);
				Assert.True(FindShop(openedTree).Checked);
				Assert.Equal("Docs", opened.Control.Properties.Options.Output);
				Assert.Contains(dataFile, opened.Control.Properties.Connections.Single().ConnectionSupport.ConnectionString);

				// Save Command Line shows the "document" command line of the opened document.
				using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
				{
					timer.Tick += delegate
					{
						foreach (var editor in Application.OpenForms.OfType<Devart.SytaTor.UI.CommandLineSettingsEditor.CmdSettingsEditorForm>().ToList())
						{
							commandText = editor.CommandText;
							editor.Close();
						}
					};
					timer.Start();
					((Button)mainWindow.Controls.Find("btnSaveCommandLine", true).Single()).PerformClick();
				}
				Assert.Contains("sytatorsqlcmd.exe\" /document /connection:\"Data Source=standin:" + dataFile + ";Initial Catalog=Shop\"", commandText);
				Assert.Contains(" /database:Shop", commandText);
				Assert.Contains(" /format:Html", commandText);
				Assert.Contains(" /output:Docs", commandText);
			});

			// The saved project documents the same pages through the command-line host.
			Directory.Delete(Path.Combine(folder, "Docs"), true);
			string output, error;
			Assert.True(CommandLineRun.Run(new[] { "/document", "/projfile:" + project }, out output, out error) == 0, output + error);
			Assert.Equal(written.OrderBy(f => f), Directory.GetFiles(Path.Combine(folder, "Docs"), "*", SearchOption.AllDirectories).OrderBy(f => f));

			// The command line, split as Windows splits it, documents the database again through
			// the command-line host.
			Directory.Delete(Path.Combine(folder, "Docs"), true);
			string[] args = System.Text.RegularExpressions.Regex.Matches(commandText, "(?:\"[^\"]*\"|[^\\s\"])+").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value.Replace("\"", string.Empty)).ToArray();
			Assert.True(CommandLineRun.Run(args.Skip(1).ToArray(), out output, out error) == 0, output + error);
			Assert.Contains("customer", SqlDocumenterCommandLineTests.Page(folder, "Orders.html"));
		}

		/// <summary>
		/// A section unticked in the preview (the permissions of the tables) is left out of the
		/// pages the next generation writes, though the database is described anew.
		/// </summary>
		[Fact]
		public void UntickedSectionIsLeftOutOfTheGeneratedHtml()
		{
			string dataFile = StandInFiles.Copy("shopcatalog.standin", "Documenter");
			string folder = Path.GetDirectoryName(dataFile);
			GuiHostRunner.Run(mainWindow =>
			{
				DocumentControl document;
				TreeView tree = OpenDocument(mainWindow, dataFile, out document);
				Generate(mainWindow, document);
				Assert.Contains("reporting", SqlDocumenterCommandLineTests.Page(folder, "Orders.html"));

				tree.SelectedNode = FindShop(tree);
				Assert.True(document.SetIncluded("Tables.Permissions", false));
				Generate(mainWindow, document);

				Assert.DoesNotContain("reporting", SqlDocumenterCommandLineTests.Page(folder, "Orders.html"));
				Assert.Contains("customer", SqlDocumenterCommandLineTests.Page(folder, "Orders.html"));
			});
		}
	}
}
