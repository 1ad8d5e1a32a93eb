// Replaces DevExpress.XtraEditors.Controls.CheckStyles (DevExpress, which cannot be had here):
// how a check editor draws its box (a radio style one acts as a radio button).
namespace DevExpress.XtraEditors.Controls
{
	public enum CheckStyles
	{
		Standard,
		Radio,
		UserDefined
	}
}
