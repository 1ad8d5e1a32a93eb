// Replaces DevExpress.XtraBars.BarButtonItem (DevExpress, which cannot be had here): a push button bar item.
namespace DevExpress.XtraBars
{
	public class BarButtonItem : BarItem
	{
		public BarButtonItem()
		{
		}

		public BarButtonItem(BarManager manager, string caption)
		{
			Caption = caption;
			if (manager != null)
				manager.Items.Add(this);
		}
	}
}
