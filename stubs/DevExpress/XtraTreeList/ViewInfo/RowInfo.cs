// Replaces DevExpress.XtraTreeList.ViewInfo.RowInfo (DevExpress, which cannot be had here): a node's
// row; every cell has the bounds of the node's text.
using System.Collections.Generic;

using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class RowInfo
	{
		internal RowInfo(TreeListNode node, int columnCount)
		{
			Node = node;
			Cells = new List<CellInfo>();
			for (int i = 0; i < System.Math.Max(columnCount, 1); i++)
				Cells.Add(new CellInfo(node.Bounds));
		}

		public TreeListNode Node { get; private set; }

		public List<CellInfo> Cells { get; private set; }
	}
}
