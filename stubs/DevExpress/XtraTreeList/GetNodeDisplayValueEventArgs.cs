// Replaces DevExpress.XtraTreeList.GetNodeDisplayValueEventArgs (DevExpress, which cannot be had
// here): the node and column whose shown value a handler may change.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class GetNodeDisplayValueEventArgs : NodeEventArgs
	{
		public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value)
			: base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; private set; }

		public object Value { get; set; }
	}
}
