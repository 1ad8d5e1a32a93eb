// Replaces DevExpress.XtraTreeList.Columns.TreeListOptionsColumnFilter (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListOptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;

		public bool AllowAutoFilter { get; set; } = true;
	}
}
