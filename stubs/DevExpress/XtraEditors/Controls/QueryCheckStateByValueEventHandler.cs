// Replaces DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler (DevExpress, which
// cannot be had here).
namespace DevExpress.XtraEditors.Controls
{
	public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);
}
