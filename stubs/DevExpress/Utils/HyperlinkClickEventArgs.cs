// Replaces DevExpress.Utils.HyperlinkClickEventArgs (DevExpress, which cannot be had here): the
// link of an HTML-drawn caption that was clicked.
using System;

namespace DevExpress.Utils
{
	public class HyperlinkClickEventArgs : EventArgs
	{
		public string Link { get; set; }

		public string Text { get; set; }
	}
}
