// Replaces DevExpress.XtraBars.BarItemLinkCollection (DevExpress, which cannot be had here):
// the items a tool bar or popup menu shows, in order.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
	public class BarItemLinkCollection : ReadOnlyCollection<BarItemLink>
	{
		internal BarItemLinkCollection()
			: base(new System.Collections.Generic.List<BarItemLink>())
		{
		}

		internal event EventHandler Changed;

		public BarItemLink Add(BarItem item)
		{
			return Add(item, false);
		}

		public BarItemLink Add(BarItem item, bool beginGroup)
		{
			BarItemLink link = new BarItemLink(item, beginGroup);
			Items.Add(link);
			OnChanged();
			return link;
		}

		public void Clear()
		{
			Items.Clear();
			OnChanged();
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
