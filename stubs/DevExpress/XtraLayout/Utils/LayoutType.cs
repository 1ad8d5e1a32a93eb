// Replaces DevExpress.XtraLayout.Utils.LayoutType (DevExpress, which cannot be had here).
namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutType
	{
		Horizontal,
		Vertical
	}
}
