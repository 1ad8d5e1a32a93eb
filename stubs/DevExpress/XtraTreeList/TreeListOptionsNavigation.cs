// Replaces DevExpress.XtraTreeList.TreeListOptionsNavigation (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsNavigation
	{
		public bool MoveOnEdit { get; set; }
	}
}
