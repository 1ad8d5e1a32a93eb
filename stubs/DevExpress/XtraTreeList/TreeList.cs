// Replaces DevExpress.XtraTreeList.TreeList (DevExpress, which cannot be had here): a TreeView of
// TreeListNode nodes with columns; AppendNode makes nodes through CreateNode, which derived lists
// override; the focused node is the selected tree node.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeList : TreeView
	{
		private readonly TreeListColumnCollection columns;
		private TreeListNodes nodes;
		private TreeListNode lastFocused;
		private int nextId;

		public TreeList()
		{
			columns = new TreeListColumnCollection(this);
			HideSelection = false;
		}

		/// <summary>
		/// A node of a virtual tree: gives its child nodes and the values of its cells.
		/// </summary>
		public interface IVirtualTreeListData
		{
			void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

			void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

			void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
		}

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;

		public TreeListColumnCollection Columns
		{
			get { return columns; }
		}

		public new TreeListNodes Nodes
		{
			get
			{
				if (nodes == null)
					nodes = new TreeListNodes(this, null, base.Nodes);
				return nodes;
			}
		}

		public TreeListNode FocusedNode
		{
			get { return SelectedNode as TreeListNode; }
			set { SelectedNode = value; }
		}

		/// <summary>
		/// The first visible column (the one the tree shows).
		/// </summary>
		public TreeListColumn FocusedColumn
		{
			get
			{
				foreach (TreeListColumn column in columns)
				{
					if (column.Visible)
						return column;
				}
				return columns.Count > 0 ? columns[0] : null;
			}
		}

		public TreeListMultiSelection Selection
		{
			get
			{
				List<TreeListNode> selected = new List<TreeListNode>();
				if (FocusedNode != null)
					selected.Add(FocusedNode);
				return new TreeListMultiSelection(selected);
			}
		}

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			return AppendNode(nodeData, parentNode, null);
		}

		/// <summary>
		/// Adds a node under parentNode (or at the root) with the given column values (an array).
		/// </summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
		{
			TreeListNodes owner = parentNode != null ? parentNode.Nodes : Nodes;
			TreeListNode node = CreateNode(nextId++, owner, tag);
			node.Tag = tag;
			object[] values = nodeData as object[];
			if (values != null)
			{
				for (int i = 0; i < values.Length; i++)
					node.SetValue(i, values[i]);
			}
			else if (nodeData != null)
				node.SetValue(0, nodeData);
			owner.AddNode(node);
			return node;
		}

		public void ClearNodes()
		{
			base.Nodes.Clear();
		}

		/// <summary>
		/// Shows the node's first column value again.
		/// </summary>
		public void RefreshNode(TreeListNode node)
		{
			if (node != null)
				node.SetValue(0, node.GetValue(0));
		}

		protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
		{
			return new TreeListNode(nodeID, owner);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			TreeListNode focused = FocusedNode;
			if (focused == lastFocused)
				return;
			TreeListNode old = lastFocused;
			lastFocused = focused;
			FocusedNodeChangedEventHandler handler = FocusedNodeChanged;
			if (handler != null)
				handler(this, new FocusedNodeChangedEventArgs(old, focused));
		}
	}
}
