using System;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// The Database Explorer's window: the connections of the connection list, each with the
	/// databases of its server under it (read when the connection is first expanded). New
	/// Connection asks for a connection string, lists and opens its connection and shows its
	/// databases; a connection that fails to open shows its error (it stays listed). Remove takes
	/// the selected connection off the list. The selected node is the explorer's selection.
	/// </summary>
	[ToolWindow(Id = DatabaseExplorer.WindowId, Name = nameof(UISR.DatabaseExplorer), Resource = typeof(UISR))]
	public class DatabaseExplorerWindow : UserControl
	{
		private readonly ToolStrip toolBar = new ToolStrip();
		private readonly TreeView tree = new TreeView();
		private readonly DataConnectionService connections = ServiceManager.GetService<IDataConnectionService>() as DataConnectionService;

		public DatabaseExplorerWindow()
		{
			toolBar.Name = "toolBar";
			toolBar.Items.Add(new ToolStripButton(UISR.NewConnection, null, delegate { NewConnection(); }, "newConnection"));
			toolBar.Items.Add(new ToolStripButton(UISR.RemoveConnection, null, delegate { RemoveConnection(); }, "removeConnection"));
			tree.Name = "tree";
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.BeforeExpand += OnBeforeExpand;
			tree.AfterSelect += delegate { OnSelectionChanged(); };
			Controls.Add(tree);
			Controls.Add(toolBar);
			if (connections != null)
			{
				foreach (IDataConnection connection in connections.Connections)
				{
					AddNode(connection);
				}
				connections.ConnectionAdded += OnConnectionAdded;
				connections.ConnectionRemoved += OnConnectionRemoved;
			}
		}

		private void NewConnection()
		{
			string connectionString;
			using (ConnectionStringDialog dialog = new ConnectionStringDialog())
			{
				if (dialog.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
				{
					return;
				}
				connectionString = dialog.ConnectionString;
			}
			IDataConnection connection;
			try
			{
				connection = ServiceManager.GetService<IDataConnectionService>().CreateConnection(new DataConnectionModel(Constants.SqlProviderId, connectionString), true, null, true);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
				return;
			}
			TreeNode node = FindNode(connection) ?? AddNode(connection);
			tree.SelectedNode = node;
			node.Expand();
		}

		private void RemoveConnection()
		{
			TreeNode node = tree.SelectedNode;
			if (node == null || connections == null)
			{
				return;
			}
			try
			{
				connections.RemoveConnection((IDataConnection)(node.Parent ?? node).Tag);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}

		/// <summary>
		/// A connection's node, with an empty node under it until its databases are read.
		/// </summary>
		private TreeNode AddNode(IDataConnection connection)
		{
			TreeNode node = new TreeNode(connection.Name) { Tag = connection };
			node.Nodes.Add(new TreeNode());
			tree.Nodes.Add(node);
			return node;
		}

		private TreeNode FindNode(IDataConnection connection)
		{
			return tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag == connection);
		}

		/// <summary>
		/// The first expansion of a connection opens it and lists its server's databases
		/// (IDbObjectCache.GetDatabaseNames); a failure is shown and the next expansion tries again.
		/// </summary>
		private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			IDataConnection connection = e.Node.Tag as IDataConnection;
			if (connection == null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
			{
				return;
			}
			try
			{
				if (!connection.ConnectionSupport.IsOpen)
				{
					connection.ConnectionSupport.Open();
				}
				TreeNode[] databases = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDbObjectCache>().GetDatabaseNames(connection.ConnectionSupport)
					.Select(name => new TreeNode(name) { Tag = DatabaseExplorer.GetDatabase(connection, name) }).ToArray();
				e.Node.Nodes.Clear();
				e.Node.Nodes.AddRange(databases);
			}
			catch (Exception ex)
			{
				e.Cancel = true;
				ServiceManager.HandleException(this, ex);
			}
		}

		private void OnSelectionChanged()
		{
			DatabaseExplorer explorer = ServiceManager.GetService<IExplorerService>() as DatabaseExplorer;
			TreeNode node = tree.SelectedNode != null && tree.SelectedNode.TreeView != null ? tree.SelectedNode : null;
			if (explorer != null)
			{
				explorer.Select(node != null ? (IDataConnection)(node.Parent ?? node).Tag : null, node != null ? node.Tag as IDatabase : null);
			}
		}

		private void OnConnectionAdded(object sender, ConnectionEventArgs e)
		{
			RunOnUiThread(delegate
			{
				if (FindNode(e.Connection) == null)
				{
					AddNode(e.Connection);
				}
			});
		}

		private void OnConnectionRemoved(object sender, ConnectionEventArgs e)
		{
			RunOnUiThread(delegate
			{
				TreeNode node = FindNode(e.Connection);
				if (node != null)
				{
					tree.Nodes.Remove(node);
					OnSelectionChanged();
				}
			});
		}

		private void RunOnUiThread(MethodInvoker action)
		{
			if (InvokeRequired)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && connections != null)
			{
				connections.ConnectionAdded -= OnConnectionAdded;
				connections.ConnectionRemoved -= OnConnectionRemoved;
			}
			base.Dispose(disposing);
		}
	}
}
