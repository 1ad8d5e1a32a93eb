// Replaces DevExpress.XtraEditors.HScrollBar (DevExpress, which cannot be had here): the WinForms scroll bar.
namespace DevExpress.XtraEditors
{
	public class HScrollBar : System.Windows.Forms.HScrollBar
	{
	}
}
