// Replaces DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}
