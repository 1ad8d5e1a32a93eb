// Replaces DevExpress.Utils.HorzAlignment (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public enum HorzAlignment
	{
		Default,
		Near,
		Center,
		Far
	}
}
