// Replaces DevExpress.XtraTab.TabPageChangedEventArgs (DevExpress, which cannot be had here).
using System;

namespace DevExpress.XtraTab
{
	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; private set; }

		public XtraTabPage Page { get; private set; }
	}
}
