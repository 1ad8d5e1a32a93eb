// Replaces DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo (DevExpress, which cannot be had
// here): the request a virtual tree node answers with its child nodes.
using System.Collections;

namespace DevExpress.XtraTreeList
{
	public class VirtualTreeGetChildNodesInfo
	{
		public VirtualTreeGetChildNodesInfo(object node)
		{
			Node = node;
		}

		public object Node { get; private set; }

		/// <summary>
		/// The child nodes; null when the node has none.
		/// </summary>
		public IList Children { get; set; }
	}
}
