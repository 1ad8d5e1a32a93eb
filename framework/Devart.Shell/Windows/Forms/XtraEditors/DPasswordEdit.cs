using DevExpress.XtraEditors;

namespace Devart.Windows.Forms.XtraEditors
{
	/// <summary>
	/// A text edit that hides what is typed.
	/// </summary>
	public class DPasswordEdit : TextEdit
	{
		public DPasswordEdit()
		{
			UseSystemPasswordChar = true;
		}
	}
}
