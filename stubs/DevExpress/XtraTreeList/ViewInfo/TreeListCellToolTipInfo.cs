// Replaces DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo (DevExpress, which cannot be
// had here): the cell a tree list's tool tip is for.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class TreeListCellToolTipInfo
	{
		public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public TreeListNode Node { get; private set; }

		public TreeListColumn Column { get; private set; }
	}
}
