// Replaces DevExpress.Utils.DefaultBoolean (DevExpress, which cannot be had here):
// the three-state flag DevExpress properties take.
namespace DevExpress.Utils
{
	public enum DefaultBoolean
	{
		True,
		False,
		Default
	}
}
