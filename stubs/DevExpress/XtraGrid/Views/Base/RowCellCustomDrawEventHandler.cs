// Replaces DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
