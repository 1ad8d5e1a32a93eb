// Replaces DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs (DevExpress, which cannot be had
// here): a cell of a tree list node being drawn, and the appearance the handler may change.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class CustomDrawNodeCellEventArgs : System.EventArgs
	{
		public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public TreeListNode Node { get; private set; }

		public TreeListColumn Column { get; private set; }

		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
}
