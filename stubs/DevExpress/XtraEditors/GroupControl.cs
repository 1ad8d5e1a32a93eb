// Replaces DevExpress.XtraEditors.GroupControl (DevExpress, which cannot be had here): a group box
// whose Text is its caption and that holds the controls added to it; between BeginInit and EndInit
// its layout waits.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class GroupControl : GroupBox, ISupportInitialize
	{
		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			ResumeLayout();
		}
	}
}
