// Replaces DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Grid
{
	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}
