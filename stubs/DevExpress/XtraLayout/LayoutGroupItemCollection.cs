// Replaces DevExpress.XtraLayout.LayoutGroupItemCollection (DevExpress, which cannot be had here):
// the items of a group; adding or removing one puts its window into or out of the LayoutControl.
using System.Collections.ObjectModel;

namespace DevExpress.XtraLayout
{
	public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
	{
		private readonly LayoutControlGroup owner;

		public LayoutGroupItemCollection(LayoutControlGroup owner)
		{
			this.owner = owner;
		}

		public void AddRange(BaseLayoutItem[] items)
		{
			foreach (BaseLayoutItem item in items)
				Add(item);
		}

		protected override void InsertItem(int index, BaseLayoutItem item)
		{
			base.InsertItem(index, item);
			owner.OnItemAdded(item);
		}

		protected override void RemoveItem(int index)
		{
			BaseLayoutItem item = this[index];
			base.RemoveItem(index);
			owner.OnItemRemoved(item);
		}

		protected override void ClearItems()
		{
			BaseLayoutItem[] items = new BaseLayoutItem[Count];
			CopyTo(items, 0);
			base.ClearItems();
			foreach (BaseLayoutItem item in items)
				owner.OnItemRemoved(item);
		}
	}
}
