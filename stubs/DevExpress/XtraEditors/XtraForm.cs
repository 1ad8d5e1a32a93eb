// Replaces DevExpress.XtraEditors.XtraForm (DevExpress, which cannot be had here): a skinnable form; here a plain Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class XtraForm : Form
	{
		private FormIconOptions iconOptions;

		public FormIconOptions IconOptions
		{
			get { return iconOptions ?? (iconOptions = new FormIconOptions(this)); }
		}
	}
}
