// Replaces DevExpress.XtraTreeList.TreeListOptionsBehavior (DevExpress, which cannot be had here):
// Editable lets ShowEditor edit the focused node's text in place.
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsBehavior
	{
		public bool Editable { get; set; }

		public bool ImmediateEditor { get; set; }
	}
}
