using DevExpress.XtraEditors;

namespace Devart.Windows.Forms.XtraEditors
{
	/// <summary>
	/// The product's combo box.
	/// </summary>
	public class DComboBoxEdit : ComboBoxEdit
	{
	}
}
