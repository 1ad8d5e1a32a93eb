// Replaces DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler (DevExpress, which
// cannot be had here).
namespace DevExpress.XtraEditors.Controls
{
	public delegate void QueryValueByCheckStateEventHandler(object sender, QueryValueByCheckStateEventArgs e);
}
