// Replaces DevExpress.XtraTab.TabPageChangingEventArgs (DevExpress, which cannot be had here):
// the page about to be selected; Cancel keeps the current one.
using System.ComponentModel;

namespace DevExpress.XtraTab
{
	public class TabPageChangingEventArgs : CancelEventArgs
	{
		public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; private set; }

		public XtraTabPage Page { get; private set; }
	}
}
