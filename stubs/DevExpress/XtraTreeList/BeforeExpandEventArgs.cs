// Replaces DevExpress.XtraTreeList.BeforeExpandEventArgs (DevExpress, which cannot be had here).
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node)
			: base(node)
		{
			CanExpand = true;
		}

		public bool CanExpand { get; set; }
	}
}
