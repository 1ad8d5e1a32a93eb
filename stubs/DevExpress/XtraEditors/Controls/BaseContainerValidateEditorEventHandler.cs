// Replaces DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler (DevExpress, which
// cannot be had here).
namespace DevExpress.XtraEditors.Controls
{
	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
