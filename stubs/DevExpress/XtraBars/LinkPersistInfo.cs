// Replaces DevExpress.XtraBars.LinkPersistInfo (DevExpress, which cannot be had here): a link
// that a designer lists for a tool bar or popup menu.
namespace DevExpress.XtraBars
{
	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item)
			: this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; private set; }

		public bool BeginGroup { get; set; }
	}
}
