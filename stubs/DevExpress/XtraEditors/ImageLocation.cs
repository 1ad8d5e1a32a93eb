// Replaces DevExpress.XtraEditors.ImageLocation (DevExpress, which cannot be had here):
// where a button draws its image.
namespace DevExpress.XtraEditors
{
	public enum ImageLocation
	{
		Default,
		TopCenter,
		TopLeft,
		TopRight,
		MiddleCenter,
		MiddleLeft,
		MiddleRight,
		BottomCenter,
		BottomLeft,
		BottomRight
	}
}
