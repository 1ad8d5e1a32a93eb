// Replaces DevExpress.XtraTreeList.TreeListOptionsFind (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsFind
	{
		public FindMode FindMode { get; set; }
	}
}
