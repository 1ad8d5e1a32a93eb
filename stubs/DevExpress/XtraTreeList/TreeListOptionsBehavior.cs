// Replaces DevExpress.XtraTreeList.TreeListOptionsBehavior (DevExpress, which cannot be had here):
// Editable lets ShowEditor edit the focused node's text in place.
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsBehavior
	{
		public bool Editable { get; set; }

		/// <summary>
		/// Whether the user may change the height of the nodes (the tree keeps one height).
		/// </summary>
		public bool ResizeNodes { get; set; } = true;

		public bool ImmediateEditor { get; set; }
	}
}
