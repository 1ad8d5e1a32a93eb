// Replaces DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
