// Replaces DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Grid
{
	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
