// Replaces DevExpress.XtraTreeList.HitInfoType (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public enum HitInfoType
	{
		None,
		Cell,
		Empty
	}
}
