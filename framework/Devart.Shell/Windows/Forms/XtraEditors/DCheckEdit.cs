using DevExpress.XtraEditors;

namespace Devart.Windows.Forms.XtraEditors
{
	/// <summary>
	/// The product's check box editor; it sizes itself to its caption.
	/// </summary>
	public class DCheckEdit : CheckEdit
	{
		public DCheckEdit()
		{
			AutoSize = true;
		}
	}
}
