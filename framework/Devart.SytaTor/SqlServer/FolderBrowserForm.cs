/*
 * Lets the user pick a folder on a file system reached through IFileSystemBrowserProvider, loading
 * the tree lazily. The constructor adds the roots returned for an empty path. Each node keeps its
 * full path in Tag and starts with one placeholder child, so it shows an expand mark. On the first
 * expansion, FillNode replaces the placeholder with the real subfolders. SelectedPath starts as
 * the path passed in and then follows the tree selection.
 */
using System;
using System.Windows.Forms;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Chooses a folder of a server's file system; a folder's subfolders are read when it is
	/// expanded.
	/// </summary>
	public class FolderBrowserForm : Form
	{
		private const string Placeholder = "...";
		private readonly IFileSystemBrowserProvider browser;
		private readonly TreeView tree;

		public FolderBrowserForm(IFileSystemBrowserProvider browser, string selectedPath)
		{
			this.browser = browser;
			SelectedPath = selectedPath;
			Text = "Browse for Folder";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 400);
			tree = new TreeView { Name = "tvFolders", Dock = DockStyle.Fill, HideSelection = false };
			// BeforeExpand fills the children before the node opens.
			tree.BeforeExpand += (sender, e) => FillNode(e.Node);
			// The initial SelectedPath is not selected in the tree. It changes only when the user
			// selects a node.
			tree.AfterSelect += (sender, e) => SelectedPath = (string)e.Node.Tag;
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			Button okButton = new Button { Name = "btOK", Text = "OK", DialogResult = DialogResult.OK, Left = 192, Top = 6 };
			Button cancelButton = new Button { Name = "btCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 273, Top = 6 };
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			Controls.Add(tree);
			Controls.Add(buttons);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			foreach (string drive in browser.GetDirectories(string.Empty))
			{
				tree.Nodes.Add(CreateNode(drive));
			}
		}

		/// <summary>
		/// The folder chosen.
		/// </summary>
		public string SelectedPath { get; private set; }

		private static TreeNode CreateNode(string path)
		{
			// The server's paths are split at either separator, whatever this machine's is.
			string name = path.TrimEnd('\\', '/');
			// For D:\Data\ the trim gives D:\Data and the text Data. For C:\ the trim gives C:,
			// where no separator is found and the text stays C:. For / the name is empty, so the
			// full path is shown.
			name = name.Substring(name.LastIndexOfAny(new[] { '\\', '/' }) + 1);
			TreeNode node = new TreeNode(string.IsNullOrEmpty(name) ? path : name) { Tag = path };
			// The placeholder has no Tag, which is how FillNode tells it apart from a real folder
			// node.
			node.Nodes.Add(Placeholder);
			return node;
		}

		private void FillNode(TreeNode node)
		{
			// A real folder named ... carries its path in Tag, so it is never taken for the
			// placeholder. Once filled, the node is not read again. A folder without subfolders
			// loses its expand mark after the first expansion.
			if (node.Nodes.Count != 1 || node.Nodes[0].Text != Placeholder || node.Nodes[0].Tag != null)
			{
				return;
			}
			node.Nodes.Clear();
			foreach (string folder in browser.GetDirectories((string)node.Tag))
			{
				node.Nodes.Add(CreateNode(folder));
			}
		}
	}
}
