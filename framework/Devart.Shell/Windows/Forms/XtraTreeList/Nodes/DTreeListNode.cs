using DevExpress.XtraTreeList.Nodes;

namespace Devart.Windows.Forms.XtraTreeList.Nodes
{
	/// <summary>
	/// A node of the product's tree list.
	/// </summary>
	public class DTreeListNode : TreeListNode
	{
		public DTreeListNode(int id, TreeListNodes owner)
			: base(id, owner)
		{
		}
	}
}
