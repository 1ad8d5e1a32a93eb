// Replaces DevExpress.XtraTreeList.TreeListOptionsMenu (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public class TreeListOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;

		public bool EnableFooterMenu { get; set; } = true;
	}
}
