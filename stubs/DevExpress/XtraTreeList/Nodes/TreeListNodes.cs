// Replaces DevExpress.XtraTreeList.Nodes.TreeListNodes (DevExpress, which cannot be had here): the
// child nodes of a tree list or of a node, over the tree view's node collection.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		private readonly TreeNodeCollection nodes;

		internal TreeListNodes(TreeList treeList, TreeListNode parentNode, TreeNodeCollection nodes)
		{
			TreeList = treeList;
			ParentNode = parentNode;
			this.nodes = nodes;
		}

		public TreeList TreeList { get; private set; }

		public TreeListNode ParentNode { get; private set; }

		public int Count
		{
			get
			{
				int count = 0;
				foreach (TreeListNode node in this)
					count++;
				return count;
			}
		}

		public TreeListNode this[int index]
		{
			get
			{
				int i = 0;
				foreach (TreeListNode node in this)
				{
					if (i++ == index)
						return node;
				}
				return null;
			}
		}

		public void Clear()
		{
			nodes.Clear();
		}

		public void Remove(TreeListNode node)
		{
			nodes.Remove(node);
		}

		public void RemoveAt(int index)
		{
			TreeListNode node = this[index];
			if (node != null)
				nodes.Remove(node);
		}

		public IEnumerator<TreeListNode> GetEnumerator()
		{
			foreach (TreeNode node in nodes)
			{
				TreeListNode listNode = node as TreeListNode;
				if (listNode != null)
					yield return listNode;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal void AddNode(TreeListNode node)
		{
			// A placeholder child that only showed the expand button goes once real children come.
			for (int i = nodes.Count - 1; i >= 0; i--)
			{
				if (!(nodes[i] is TreeListNode))
					nodes.RemoveAt(i);
			}
			nodes.Add(node);
		}
	}
}
