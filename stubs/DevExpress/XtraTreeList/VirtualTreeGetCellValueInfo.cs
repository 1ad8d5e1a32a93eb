// Replaces DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo (DevExpress, which cannot be had
// here): the request a virtual tree node answers with the value of one of its cells.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
	public class VirtualTreeGetCellValueInfo
	{
		public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public object Node { get; private set; }

		public TreeListColumn Column { get; private set; }

		public object CellData { get; set; }
	}
}
