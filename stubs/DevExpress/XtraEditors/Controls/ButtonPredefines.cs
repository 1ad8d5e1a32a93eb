// Replaces DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress, which cannot be had here):
// the kinds of buttons an editor shows beside its text.
namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Ellipsis,
		Combo,
		Glyph,
		Delete,
		OK,
		Plus,
		Minus,
		Close,
		Search,
		Clear,
		DropDown
	}
}
