// Replaces DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo (DevExpress, which cannot be had
// here): an edited cell value handed to its virtual tree node.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
	public class VirtualTreeSetCellValueInfo
	{
		public VirtualTreeSetCellValueInfo(object oldCellData, object newCellData, object node, TreeListColumn column)
		{
			OldCellData = oldCellData;
			NewCellData = newCellData;
			Node = node;
			Column = column;
		}

		public object OldCellData { get; private set; }

		public object NewCellData { get; private set; }

		public object Node { get; private set; }

		public TreeListColumn Column { get; private set; }

		public bool Cancel { get; set; }
	}
}
