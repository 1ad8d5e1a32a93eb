using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;

namespace Devart.SytaTor
{
	/// <summary>
	/// The Database Explorer's window: the connections of the connection list, each with the
	/// databases of its server under it (read when the connection is first expanded), each
	/// database with its schemas and their tables, views, procedures and functions (read when the
	/// database is first expanded). New Connection asks for a connection string, lists and opens
	/// its connection and shows its databases; a connection that fails to open shows its error (it
	/// stays listed). Remove takes the selected connection off the list. The selected node is the
	/// explorer's selection.
	/// </summary>
	[ToolWindow(Id = DatabaseExplorer.WindowId, Name = nameof(UISR.DatabaseExplorer), Resource = typeof(UISR))]
	public class DatabaseExplorerWindow : UserControl
	{
		/// <summary>
		/// The kinds of objects listed under a schema, in the order they are listed.
		/// </summary>
		private static readonly string[] ObjectKinds = { SchemaObjectTypes.Table, SchemaObjectTypes.View, SchemaObjectTypes.Procedure, SchemaObjectTypes.Function };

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
				connections.RemoveConnection(GetConnection(node));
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
		/// The connection of the node's tree (the root's).
		/// </summary>
		private static IDataConnection GetConnection(TreeNode node)
		{
			while (node.Parent != null)
			{
				node = node.Parent;
			}
			return (IDataConnection)node.Tag;
		}

		/// <summary>
		/// The first expansion of a connection opens it and lists its server's databases
		/// (IDbObjectCache.GetDatabaseNames), each with an empty node under it until its objects
		/// are read; the first expansion of a database lists its objects. A failure is shown and
		/// the next expansion tries again.
		/// </summary>
		private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			IDataConnection connection = e.Node.Tag as IDataConnection;
			IDatabase database = e.Node.Tag as IDatabase;
			if ((connection == null && database == null) || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
			{
				return;
			}
			try
			{
				TreeNode[] nodes;
				if (connection != null)
				{
					if (!connection.ConnectionSupport.IsOpen)
					{
						connection.ConnectionSupport.Open();
					}
					nodes = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDbObjectCache>().GetDatabaseNames(connection.ConnectionSupport)
						.Select(name => new ObjectNode(name, DatabaseExplorer.GetDatabase(connection, name))).ToArray();
					foreach (TreeNode node in nodes)
					{
						node.Nodes.Add(new TreeNode());
					}
				}
				else
				{
					nodes = GetSchemaNodes(database);
				}
				e.Node.Nodes.Clear();
				e.Node.Nodes.AddRange(nodes);
			}
			catch (Exception ex)
			{
				e.Cancel = true;
				ServiceManager.HandleException(this, ex);
			}
		}

		/// <summary>
		/// The schemas of the database with their tables, views, procedures and functions, as the
		/// database's reader (SqlDatabaseMetadataProvider) reads them: a table as its SqlTable;
		/// a view, procedure or function as the provider's transformer makes it from its model
		/// in its schema and database (a procedure a SqlProcedure, the others SqlSchemaObjects).
		/// </summary>
		private static TreeNode[] GetSchemaNodes(IDatabase database)
		{
			IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
			ServerLocation location = new ServerLocation(database.ConnectionSupport);
			List<TreeNode> schemas = new List<TreeNode>();
			foreach (SchemaObject schemaObject in new SqlDatabaseMetadataProvider(database.Name, database.ConnectionSupport).GetObjects()
				.Where(o => ObjectKinds.Contains(o.ObjectType)).OrderBy(o => o.SchemaName).ThenBy(o => Array.IndexOf(ObjectKinds, o.ObjectType)).ThenBy(o => o.Name))
			{
				TreeNode schema = schemas.LastOrDefault();
				if (schema == null || schema.Text != schemaObject.SchemaName)
				{
					schema = new ObjectNode(schemaObject.SchemaName, new SqlSchema(container, schemaObject.SchemaName, database.Name, null, database.ConnectionSupport, database.ServerInformation));
					schemas.Add(schema);
				}
				IDbObject nodeObject = schemaObject;
				if (schemaObject.ObjectType != SchemaObjectTypes.Table)
				{
					SourceObjectModel model = schemaObject.ObjectType == SchemaObjectTypes.Procedure ? new SqlProcedureModel(null, location) : new SourceObjectModel(null, DbObjectType.FromString(schemaObject.ObjectType), location);
					model.Name = schemaObject.Name;
					model.Parent = new DbObjectReference { ObjectType = DbObjectType.Schema, Name = schemaObject.SchemaName, Location = location, Parent = new DbObjectReference { ObjectType = DbObjectType.Database, Name = database.Name, Location = location } };
					nodeObject = container.Resolve<IDbObjectTransformer>().ToDbObjectFromModel(model, database.ServerInformation);
				}
				schema.Nodes.Add(new ObjectNode(schemaObject.Name, nodeObject));
			}
			return schemas.ToArray();
		}

		private void OnSelectionChanged()
		{
			DatabaseExplorer explorer = ServiceManager.GetService<IExplorerService>() as DatabaseExplorer;
			TreeNode node = tree.SelectedNode != null && tree.SelectedNode.TreeView != null ? tree.SelectedNode : null;
			if (explorer != null)
			{
				explorer.Select(node != null ? GetConnection(node) : null, node as INode);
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

		/// <summary>
		/// The node of a database or of an object in it: its object, and the node above it up to
		/// the database's, whose ParentNode is null.
		/// </summary>
		private sealed class ObjectNode : TreeNode, INode
		{
			public ObjectNode(string text, object nodeObject)
				: base(text)
			{
				Tag = nodeObject;
			}

			public object NodeObject
			{
				get { return Tag; }
			}

			public INode ParentNode
			{
				get { return Parent as INode; }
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
