// Replaces DevExpress.XtraTreeList.TreeListOptionsLayout (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsLayout
	{
		public bool AddNewColumns { get; set; }
	}
}
