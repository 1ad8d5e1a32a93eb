// Replaces DevExpress.XtraBars.ItemCancelEventArgs (DevExpress, which cannot be had here).
using System.ComponentModel;

namespace DevExpress.XtraBars
{
	public class ItemCancelEventArgs : CancelEventArgs
	{
		public ItemCancelEventArgs(BarItem item)
		{
			Item = item;
		}

		public BarItem Item { get; private set; }
	}
}
