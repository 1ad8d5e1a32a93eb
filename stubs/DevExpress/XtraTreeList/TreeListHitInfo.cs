// Replaces DevExpress.XtraTreeList.TreeListHitInfo (DevExpress, which cannot be had here): the node
// under a point of a tree list.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListHitInfo
	{
		public TreeListHitInfo(TreeListNode node)
		{
			Node = node;
			HitInfoType = node != null ? HitInfoType.Cell : HitInfoType.Empty;
		}

		public TreeListNode Node { get; private set; }

		public HitInfoType HitInfoType { get; private set; }

		/// <summary>
		/// The column of the cell under the point: the column the tree shows.
		/// </summary>
		public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; internal set; }
	}
}
