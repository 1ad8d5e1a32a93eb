// Replaces DevExpress.XtraTreeList.CreateCustomNodeEventArgs (DevExpress, which cannot be had here):
// the id, owner and tag of a node being made; a handler may set Node to its own node.
using System;

using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class CreateCustomNodeEventArgs : EventArgs
	{
		public CreateCustomNodeEventArgs(int nodeID, TreeListNodes owner, object tag)
		{
			NodeID = nodeID;
			Owner = owner;
			Tag = tag;
		}

		public int NodeID { get; private set; }

		public TreeListNodes Owner { get; private set; }

		public object Tag { get; private set; }

		public TreeListNode Node { get; set; }
	}
}
