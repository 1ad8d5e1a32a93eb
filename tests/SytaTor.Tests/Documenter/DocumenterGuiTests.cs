using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Documenter.ViewModel;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.Documenter
{
	/// <summary>
	/// The documenter document (009) in the GUI host started as the launcher starts it: the New
	/// Documentation command opens it on a stand-in connection (shopcatalog.standin), its tree
	/// shows the server and databases, Generate writes the HTML of the checked database, and the
	/// document saves as a .ddoc project.
	/// </summary>
	[Collection("ServiceManager")]
	public class DocumenterGuiTests
	{
		/// <summary>
		/// Invokes the command through the shell's command router, as a menu does.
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
		/// Mono's WindowsFormsSynchronizationContext posts through one control made by the first
		/// UI thread of the process; it is made again on this host's UI thread so that the
		/// document's continuations run here.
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

		private static void WaitFor(Func<bool> condition, int seconds = 30)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(seconds))
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		[Fact]
		public void NewDocumentationShowsTheTreeAndGeneratesHtml()
		{
			string dataFile = StandInFiles.Copy("shopcatalog.standin", "Documenter");
			string folder = Path.GetDirectoryName(dataFile);
			GuiHostRunner.Run(mainWindow =>
			{
				PostToThisThread();
				var connection = new DataConnection(new DataConnectionModel(Constants.SqlProviderId, "Data Source=standin:" + dataFile + ";Initial Catalog=Shop"));

				Invoke("NewDocumentation", "Documenter", connection);
				TreeView tree = (TreeView)mainWindow.Controls.Find("tvDocumentation", true).Single();
				WaitFor(() => tree.Nodes.Count > 0);
				Func<TreeNode> findShop = () => tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Shop");
				TreeNode shop = findShop();
				Assert.Contains(tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "master");
				shop.Checked = true;
				var document = (DocumentControl)tree.Parent;
				document.Properties.Options.Path = folder;
				document.Properties.Options.Output = "Docs";
				((Button)mainWindow.Controls.Find("btnGenerate", true).Single()).PerformClick();
				WaitFor(() => document.Generation != null && document.Generation.IsCompleted);

				Assert.True(document.Generation.Status == System.Threading.Tasks.TaskStatus.RanToCompletion, document.Generation.Exception?.ToString());
				Assert.True(File.Exists(Path.Combine(folder, "Docs", "main.html")));
				Assert.Contains("customer", SqlDocumenterCommandLineTests.Page(folder, "Orders.html"));
				// The described database shows its objects in the tree.
				Assert.Contains(findShop().Nodes.Cast<TreeNode>(), n => n.Text == "Schemas");

				// Saved as a project, the document reads back with its connection, output and check.
				string project = Path.Combine(folder, "saved.ddoc");
				using (var writer = new XmlTextWriter(project, Encoding.UTF8))
					((IDocumentViewControl)document).SaveToXml(writer, false);
				var nodes = new UidStateCollection();
				DocumenterProject saved = null;
				GenerationModel cover = null;
				DocumenterOptionsViewModel.LoadProject(project, document.Container, false, "saved", nodes, ref saved, ref cover, null);
				Assert.Contains(dataFile, saved.Connections.Single().ConnectionSupport.ConnectionString);
				Assert.Equal("Docs", saved.Options.Output);
				Assert.Contains(nodes, n => n.Key.EndsWith("Database[Shop]", StringComparison.Ordinal) && n.Value);
			});
		}
	}
}
