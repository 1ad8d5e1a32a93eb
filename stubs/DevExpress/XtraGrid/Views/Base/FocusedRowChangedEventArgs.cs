// Replaces DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs (DevExpress, which cannot be had here).
using System;

namespace DevExpress.XtraGrid.Views.Base
{
	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; private set; }

		public int FocusedRowHandle { get; private set; }
	}
}
