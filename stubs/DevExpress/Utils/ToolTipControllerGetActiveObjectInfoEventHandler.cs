// Replaces DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler (DevExpress, which
// cannot be had here).
namespace DevExpress.Utils
{
	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
}
