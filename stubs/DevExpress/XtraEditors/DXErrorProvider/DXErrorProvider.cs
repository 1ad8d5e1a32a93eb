// Replaces DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress, which cannot be had
// here): the WinForms ErrorProvider, which shows an error icon beside a control.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public class DXErrorProvider : ErrorProvider, ISupportInitialize
	{
		public DXErrorProvider()
		{
		}

		public DXErrorProvider(IContainer container)
			: base(container)
		{
		}
	}
}
