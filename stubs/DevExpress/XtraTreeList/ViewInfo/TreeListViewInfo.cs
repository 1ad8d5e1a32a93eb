// Replaces DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (DevExpress, which cannot be had here):
// where the rows of a tree list are drawn.
namespace DevExpress.XtraTreeList.ViewInfo
{
	public class TreeListViewInfo
	{
		internal TreeListViewInfo(TreeList treeList)
		{
			RowsInfo = new RowsInfo(treeList);
		}

		public RowsInfo RowsInfo { get; private set; }
	}
}
