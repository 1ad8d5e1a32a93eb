// Replaces DevExpress.XtraEditors.Controls.ChangingEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraEditors.Controls
{
	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
