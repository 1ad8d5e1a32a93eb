// Replaces DevExpress.XtraTreeList.ViewInfo.RowsInfo (DevExpress, which cannot be had here): the
// drawn row of each node.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class RowsInfo
	{
		private readonly TreeList treeList;

		internal RowsInfo(TreeList treeList)
		{
			this.treeList = treeList;
		}

		public RowInfo this[TreeListNode node]
		{
			get { return node == null || node.TreeView != treeList ? null : new RowInfo(node, treeList.Columns.Count); }
		}
	}
}
