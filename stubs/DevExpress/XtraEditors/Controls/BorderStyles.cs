// Replaces DevExpress.XtraEditors.Controls.BorderStyles (DevExpress, which cannot be had here):
// the border kinds of editors and panels.
namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat,
		HotFlat,
		UltraFlat,
		Style3D,
		Office2003
	}
}
