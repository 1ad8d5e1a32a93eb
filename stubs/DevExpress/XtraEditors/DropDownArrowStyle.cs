// Replaces DevExpress.XtraEditors.DropDownArrowStyle (DevExpress, which cannot be had here).
namespace DevExpress.XtraEditors
{
	public enum DropDownArrowStyle
	{
		Default,
		SplitButton,
		Show,
		Hide
	}
}
