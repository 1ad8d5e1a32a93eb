using DevExpress.XtraEditors;

namespace Devart.Windows.Forms.XtraEditors
{
	/// <summary>
	/// The product's push button; it is at least as wide as the standard buttons and grows with
	/// its text.
	/// </summary>
	public class DSimpleButton : SimpleButton
	{
		public DSimpleButton()
		{
			AutoSize = true;
			MinimumSize = new System.Drawing.Size(Devart.Shell.Common.Utils.WinUtils.Scale(75), 0);
		}
	}
}
