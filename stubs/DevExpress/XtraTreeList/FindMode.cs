// Replaces DevExpress.XtraTreeList.FindMode (DevExpress, which cannot be had here).
namespace DevExpress.XtraTreeList
{
	public enum FindMode
	{
		Default,
		Always,
		FindClick
	}
}
