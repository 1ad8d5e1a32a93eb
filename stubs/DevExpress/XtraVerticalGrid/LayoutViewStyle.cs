// Replaces DevExpress.XtraVerticalGrid.LayoutViewStyle (DevExpress, which cannot be had here).
namespace DevExpress.XtraVerticalGrid
{
	public enum LayoutViewStyle
	{
		SingleRecordView,
		MultiRecordView,
		BandsView
	}
}
