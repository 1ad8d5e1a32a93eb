// Replaces DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs (DevExpress, which cannot
// be had here): asks which check state an edit value stands for; a handler sets CheckState and
// Handled.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
	public class QueryCheckStateByValueEventArgs : EventArgs
	{
		public QueryCheckStateByValueEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; private set; }

		public CheckState CheckState { get; set; }

		public bool Handled { get; set; }
	}
}
