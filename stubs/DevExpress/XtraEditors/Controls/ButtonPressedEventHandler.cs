// Replaces DevExpress.XtraEditors.Controls.ButtonPressedEventHandler (DevExpress, which cannot be had here).
namespace DevExpress.XtraEditors.Controls
{
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
