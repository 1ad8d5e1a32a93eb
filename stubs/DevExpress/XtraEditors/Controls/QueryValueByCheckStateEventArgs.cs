// Replaces DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs (DevExpress, which cannot
// be had here): asks which edit value a check state stands for; a handler sets Value and Handled.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
	public class QueryValueByCheckStateEventArgs : EventArgs
	{
		public QueryValueByCheckStateEventArgs(CheckState checkState)
		{
			CheckState = checkState;
		}

		public CheckState CheckState { get; private set; }

		public object Value { get; set; }

		public bool Handled { get; set; }
	}
}
