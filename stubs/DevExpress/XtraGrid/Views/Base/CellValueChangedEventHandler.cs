// Replaces DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
