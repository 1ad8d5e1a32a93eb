// Replaces DevExpress.XtraEditors.ImageAlignToText (DevExpress, which cannot be had here): where a
// label's image stands beside its text.
namespace DevExpress.XtraEditors
{
	public enum ImageAlignToText
	{
		None,
		LeftTop,
		LeftCenter,
		LeftBottom,
		RightTop,
		RightCenter,
		RightBottom
	}
}
