// Replaces DevExpress.XtraBars.LinksInfo (DevExpress, which cannot be had here): the links a
// designer lists; adding them adds the items to the owner's ItemLinks.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
	public class LinksInfo : Collection<LinkPersistInfo>
	{
		private readonly BarItemLinkCollection links;

		internal LinksInfo(BarItemLinkCollection links)
		{
			this.links = links;
		}

		public void AddRange(LinkPersistInfo[] infos)
		{
			foreach (LinkPersistInfo info in infos)
				Add(info);
		}

		protected override void InsertItem(int index, LinkPersistInfo item)
		{
			base.InsertItem(index, item);
			links.Add(item.Item, item.BeginGroup);
		}
	}
}
