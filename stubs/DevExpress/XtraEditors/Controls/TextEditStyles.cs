// Replaces DevExpress.XtraEditors.Controls.TextEditStyles (DevExpress, which cannot be had here):
// whether the text box of a button editor can be typed in.
namespace DevExpress.XtraEditors.Controls
{
	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor,
		HideTextEditor
	}
}
