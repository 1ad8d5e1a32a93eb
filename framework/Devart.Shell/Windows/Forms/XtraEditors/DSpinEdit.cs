using DevExpress.XtraEditors;

namespace Devart.Windows.Forms.XtraEditors
{
	/// <summary>
	/// The product's spin editor; PreferredWidth is its width in a layout (at 96 DPI).
	/// </summary>
	public class DSpinEdit : SpinEdit
	{
		public int PreferredWidth
		{
			get { return Width; }
			set { Width = Devart.Shell.Common.Utils.WinUtils.Scale(value); }
		}
	}
}
