// Replaces DevExpress.XtraEditors.LabelAutoSizeMode (DevExpress, which cannot be had here):
// how a label control sizes itself to its text.
namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode
	{
		Default,
		None,
		Horizontal,
		Vertical
	}
}
