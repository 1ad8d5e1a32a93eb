// Replaces DevExpress.XtraTreeList.TreeListOptionsSelection (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; } = true;

		/// <summary>
		/// Whether several nodes can be selected (the tree selects the focused node).
		/// </summary>
		public bool MultiSelect { get; set; }
	}
}
