// Replaces DevExpress.XtraTreeList.Nodes.TreeListNode (DevExpress, which cannot be had here): a node
// of a tree list holding one value per column; the tree view shows the value of the first column.
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode : TreeNode
	{
		private readonly Dictionary<int, object> values = new Dictionary<int, object>();
		private readonly TreeListNodes owner;
		private TreeListNodes nodes;

		public TreeListNode(int id, TreeListNodes owner)
		{
			Id = id;
			this.owner = owner;
		}

		public int Id { get; private set; }

		public TreeList TreeList
		{
			get { return owner != null ? owner.TreeList : TreeView as TreeList; }
		}

		public TreeListNode ParentNode
		{
			get { return Parent as TreeListNode; }
		}

		public new TreeListNodes Nodes
		{
			get
			{
				if (nodes == null)
					nodes = new TreeListNodes(TreeList, this, base.Nodes);
				return nodes;
			}
		}

		/// <summary>
		/// Shows the expand button before the children are added.
		/// </summary>
		public bool HasChildren
		{
			get { return base.Nodes.Count > 0; }
			set
			{
				if (value && base.Nodes.Count == 0)
					base.Nodes.Add(new TreeNode());
				else if (!value)
				{
					for (int i = base.Nodes.Count - 1; i >= 0; i--)
					{
						if (!(base.Nodes[i] is TreeListNode))
							base.Nodes.RemoveAt(i);
					}
				}
			}
		}

		public bool Expanded
		{
			get { return IsExpanded; }
			set
			{
				if (value)
					Expand();
				else
					Collapse();
			}
		}

		public bool Selected
		{
			get { return TreeView != null && TreeView.SelectedNode == this; }
			set
			{
				if (TreeView == null)
					return;
				if (value)
					TreeView.SelectedNode = this;
				else if (TreeView.SelectedNode == this)
					TreeView.SelectedNode = null;
			}
		}

		/// <summary>
		/// Checked and Unchecked are the node's check box; Indeterminate shows as unchecked and is
		/// kept until the state is set again.
		/// </summary>
		public CheckState CheckState
		{
			get { return indeterminate ? CheckState.Indeterminate : Checked ? CheckState.Checked : CheckState.Unchecked; }
			set
			{
				base.Checked = value == CheckState.Checked;
				indeterminate = value == CheckState.Indeterminate;
			}
		}

		private bool indeterminate;

		/// <summary>
		/// The node's check box; setting it ends an Indeterminate state.
		/// </summary>
		public new bool Checked
		{
			get { return base.Checked; }
			set
			{
				indeterminate = false;
				base.Checked = value;
			}
		}

		public int SelectImageIndex
		{
			get { return SelectedImageIndex; }
			set { SelectedImageIndex = value; }
		}

		public object GetValue(TreeListColumn column)
		{
			return column == null ? null : GetValue(column.AbsoluteIndex);
		}

		public object GetValue(int columnIndex)
		{
			object value;
			return values.TryGetValue(columnIndex, out value) ? value : null;
		}

		public void SetValue(TreeListColumn column, object value)
		{
			if (column != null)
				SetValue(column.AbsoluteIndex, value);
		}

		public void SetValue(int columnIndex, object value)
		{
			values[columnIndex] = value;
			if (columnIndex == 0)
				Text = TreeList != null ? TreeList.GetDisplayText(this, value) : (value == null ? string.Empty : value.ToString());
		}
	}
}
