// Replaces DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}
}
