// Replaces DevExpress.XtraGrid.Views.Base.RowEventArgs (DevExpress, which cannot be had here).
using System;

namespace DevExpress.XtraGrid.Views.Base
{
	public class RowEventArgs : EventArgs
	{
		public RowEventArgs(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; private set; }
	}
}
