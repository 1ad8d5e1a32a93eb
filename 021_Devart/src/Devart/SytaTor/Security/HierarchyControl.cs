using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.UI.Tree;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The Security Manager's tree: the logins of the server, then the databases (all of them
	/// with SchemaType.AllSchemas, else the connection's), each with its users, roles,
	/// application roles and schemas. A database's nodes are read when it is first expanded. A
	/// node's path is the names of the nodes from the top joined by '\u0001'.
	/// </summary>
	public class HierarchyControl : CustomTreeView, IHierarchyWindow
	{
		public const char PathSeparator = '\u0001';

		private SecurityHierarchy hierarchy;
		private ISecurityManager securityManager;

		public HierarchyControl()
		{
			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Raised when the selected node changes.
		/// </summary>
		public event EventHandler SelectionChanged;

		public ISecurityDataConnectionHierarchy Hierarchy => hierarchy;

		/// <summary>
		/// The selected nodes (the selected node, or none).
		/// </summary>
		public IList<INode> SelectedNodes
		{
			get
			{
				List<INode> nodes = new List<INode>();
				INode node = SelectedNode as INode;
				if (node != null)
				{
					nodes.Add(node);
				}
				return nodes;
			}
		}

		/// <summary>
		/// Shows the security of the connection (null: nothing).
		/// </summary>
		public void SetConnection(IDataConnectionSupport connectionSupport, ISecurityManager manager)
		{
			securityManager = manager;
			ClearHierarchies();
			hierarchy = connectionSupport == null ? null : new SecurityHierarchy(this, connectionSupport);
		}

		/// <summary>
		/// Removes the nodes; the selection goes with them (Mono's tree keeps a selected node that
		/// was not itself at the top).
		/// </summary>
		public void ClearHierarchies()
		{
			SelectedNode = null;
			Nodes.Clear();
		}

		/// <summary>
		/// Reads the security of the connection again and shows it.
		/// </summary>
		public void RefreshSecurity(SchemaType schemaType)
		{
			if (hierarchy == null || securityManager == null)
			{
				return;
			}
			hierarchy.IsRefreshing = true;
			BeginUpdate();
			try
			{
				ClearHierarchies();
				securityManager.ResetSecurityObject(hierarchy.ConnectionSupport);
				SqlSecurity security = (SqlSecurity)securityManager.GetSecurityObject(hierarchy.ConnectionSupport);
				SecurityNode logins = AddCollectionNode(Nodes, security.ServerSecurity.Logins);
				logins.Expand();
				IEnumerable<SqlDatabaseSecurity> databases = security.DatabaseSecurity;
				if (schemaType != SchemaType.AllSchemas)
				{
					databases = databases.Where(d => string.Equals(d.Name, hierarchy.ConnectionSupport.Database, StringComparison.OrdinalIgnoreCase));
				}
				foreach (SqlDatabaseSecurity database in databases)
				{
					SecurityNode node = new SecurityNode(database.Name, database) { ChildrenPending = true };
					node.Nodes.Add(new TreeNode());
					Nodes.Add(node);
				}
			}
			finally
			{
				EndUpdate();
				hierarchy.IsRefreshing = false;
			}
		}

		/// <summary>
		/// The path of the node.
		/// </summary>
		public string GetNodePath(INode node)
		{
			List<string> names = new List<string>();
			for (TreeNode treeNode = node as TreeNode; treeNode != null; treeNode = treeNode.Parent)
			{
				names.Insert(0, treeNode.Name);
			}
			return string.Join(PathSeparator.ToString(), names);
		}

		/// <summary>
		/// The node of the path, reading the databases on the way when createChildren; null when
		/// there is none.
		/// </summary>
		public INode FindNode(string path, bool createChildren)
		{
			TreeNodeCollection nodes = Nodes;
			SecurityNode found = null;
			foreach (string name in path.Split(PathSeparator))
			{
				found = nodes.Cast<TreeNode>().OfType<SecurityNode>().FirstOrDefault(n => string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
				if (found == null)
				{
					return null;
				}
				if (createChildren)
				{
					LoadChildren(found);
				}
				nodes = found.Nodes;
			}
			return found;
		}

		/// <summary>
		/// All nodes read so far, top down.
		/// </summary>
		public IEnumerable<INode> AllNodes()
		{
			Stack<TreeNode> stack = new Stack<TreeNode>(Nodes.Cast<TreeNode>().Reverse());
			while (stack.Count > 0)
			{
				TreeNode node = stack.Pop();
				SecurityNode securityNode = node as SecurityNode;
				if (securityNode != null)
				{
					yield return securityNode;
				}
				foreach (TreeNode child in node.Nodes.Cast<TreeNode>().Reverse())
				{
					stack.Push(child);
				}
			}
		}

		public void ExpandNode(INode node)
		{
			TreeNode treeNode = node as TreeNode;
			if (treeNode != null)
			{
				treeNode.Expand();
			}
		}

		public void SelectNode(INode node, bool addToSelection)
		{
			TreeNode treeNode = node as TreeNode;
			if (treeNode != null)
			{
				SelectedNode = treeNode;
			}
		}

		/// <summary>
		/// Scrolls the node to the top of the tree.
		/// </summary>
		public void SetTopNode(INode node)
		{
			TreeNode treeNode = node as TreeNode;
			if (treeNode != null)
			{
				TopNode = treeNode;
			}
		}

		/// <summary>
		/// The node shown for a collection: the display name of its kind.
		/// </summary>
		public static string GetCollectionName(string itemType)
		{
			return SytaTorUtils.GetStringResourceByType(itemType, true);
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			LoadChildren(e.Node as SecurityNode);
			base.OnBeforeExpand(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			EventHandler handler = SelectionChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void LoadChildren(SecurityNode node)
		{
			if (node == null || !node.ChildrenPending)
			{
				return;
			}
			node.ChildrenPending = false;
			node.Nodes.Clear();
			SqlDatabaseSecurity database = node.NodeObject as SqlDatabaseSecurity;
			if (database == null)
			{
				return;
			}
			AddCollectionNode(node.Nodes, database.Users);
			AddCollectionNode(node.Nodes, database.Roles);
			AddCollectionNode(node.Nodes, database.ApplicationRoles);
			if (database.ServerInformation.ServerVersionNumber >= 9000000)
			{
				AddCollectionNode(node.Nodes, database.Schemas);
			}
		}

		private static SecurityNode AddCollectionNode(TreeNodeCollection nodes, IDbObjectCollection collection)
		{
			SecurityNode node = new SecurityNode(GetCollectionName(collection.ItemType), collection);
			foreach (IDbObject dbObject in collection)
			{
				node.Nodes.Add(new SecurityNode(dbObject.Name, dbObject));
			}
			nodes.Add(node);
			return node;
		}
	}
}
