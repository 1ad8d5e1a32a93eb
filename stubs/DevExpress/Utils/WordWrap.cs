// Replaces DevExpress.Utils.WordWrap (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public enum WordWrap
	{
		Default,
		Wrap,
		NoWrap
	}
}
