// Replaces DevExpress.XtraEditors.VScrollBar (DevExpress, which cannot be had here): the WinForms scroll bar.
namespace DevExpress.XtraEditors
{
	public class VScrollBar : System.Windows.Forms.VScrollBar
	{
	}
}
