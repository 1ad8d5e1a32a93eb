// Replaces DevExpress.XtraTreeList.FocusedNodeChangedEventArgs (DevExpress, which cannot be had here).
using System;

using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class FocusedNodeChangedEventArgs : EventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
		{
			OldNode = oldNode;
			Node = node;
		}

		public TreeListNode OldNode { get; private set; }

		public TreeListNode Node { get; private set; }
	}
}
