// Replaces DevExpress.XtraEditors.Mask.MaskType (DevExpress, which cannot be had here).
namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType
	{
		None,
		Numeric,
		RegEx
	}
}
