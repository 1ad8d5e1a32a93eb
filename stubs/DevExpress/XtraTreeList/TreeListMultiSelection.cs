// Replaces DevExpress.XtraTreeList.TreeListMultiSelection (DevExpress, which cannot be had here):
// the selected nodes of a tree list (the focused node in the stand-in).
using System.Collections.Generic;
using System.Collections.ObjectModel;

using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListMultiSelection : ReadOnlyCollection<TreeListNode>
	{
		internal TreeListMultiSelection(IList<TreeListNode> nodes)
			: base(nodes)
		{
		}
	}
}
