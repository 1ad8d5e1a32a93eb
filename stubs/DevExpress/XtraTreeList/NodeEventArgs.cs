// Replaces DevExpress.XtraTreeList.NodeEventArgs (DevExpress, which cannot be had here).
using System;

using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; private set; }
	}
}
