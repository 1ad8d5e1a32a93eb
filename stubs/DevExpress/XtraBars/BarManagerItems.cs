// Replaces DevExpress.XtraBars.BarManagerItems (DevExpress, which cannot be had here): the bar items of a bar manager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
	public class BarManagerItems : Collection<BarItem>
	{
		private readonly BarManager manager;

		internal BarManagerItems(BarManager manager)
		{
			this.manager = manager;
		}

		public void AddRange(BarItem[] newItems)
		{
			foreach (BarItem item in newItems)
				Add(item);
		}

		protected override void InsertItem(int index, BarItem item)
		{
			base.InsertItem(index, item);
			item.Manager = manager;
		}
	}
}
