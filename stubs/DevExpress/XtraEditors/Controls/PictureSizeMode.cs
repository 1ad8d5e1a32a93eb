// Replaces DevExpress.XtraEditors.Controls.PictureSizeMode (DevExpress, which cannot be had here).
namespace DevExpress.XtraEditors.Controls
{
	public enum PictureSizeMode
	{
		Clip,
		Stretch,
		Zoom,
		Squeeze
	}
}
