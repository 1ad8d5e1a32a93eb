// Replaces DevExpress.XtraVerticalGrid.VGridOptionsBehavior (DevExpress, which cannot be had here).
namespace DevExpress.XtraVerticalGrid
{
	public class VGridOptionsBehavior
	{
		public bool CopyToClipboardWithRowHeaders { get; set; } = true;

		public bool Editable { get; set; } = true;

		public bool ResizeRowHeaders { get; set; } = true;
	}
}
