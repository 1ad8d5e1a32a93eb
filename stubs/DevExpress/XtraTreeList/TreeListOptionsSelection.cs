// Replaces DevExpress.XtraTreeList.TreeListOptionsSelection (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; } = true;
	}
}
