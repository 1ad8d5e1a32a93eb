// Replaces DevExpress.XtraTreeList.LineStyle (DevExpress, which cannot be had here); any style but
// None shows the tree view's lines.
namespace DevExpress.XtraTreeList
{
	public enum LineStyle
	{
		None,
		Percent50,
		Solid
	}
}
