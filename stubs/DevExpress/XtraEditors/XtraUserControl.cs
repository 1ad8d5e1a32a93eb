// Replaces DevExpress.XtraEditors.XtraUserControl (DevExpress, which cannot be had here): a skinnable user control; here a plain UserControl.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class XtraUserControl : UserControl
	{
	}
}
