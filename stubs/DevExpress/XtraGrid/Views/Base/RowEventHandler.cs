// Replaces DevExpress.XtraGrid.Views.Base.RowEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void RowEventHandler(object sender, RowEventArgs e);
}
