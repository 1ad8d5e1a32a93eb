// Replaces DevExpress.XtraTab.XtraTabPage (DevExpress, which cannot be had here): a TabPage that
// can be hidden (PageVisible) and shown again at its place.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
		private TabControl hiddenFrom;
		private int hiddenIndex;

		public XtraTabPage()
		{
		}

		public XtraTabPage(string text)
			: base(text)
		{
		}

		public bool PageVisible
		{
			get { return hiddenFrom == null; }
			set
			{
				if (value == PageVisible)
					return;
				if (!value)
				{
					TabControl owner = Parent as TabControl;
					if (owner == null)
						return;
					hiddenFrom = owner;
					hiddenIndex = owner.TabPages.IndexOf(this);
					owner.TabPages.Remove(this);
				}
				else
				{
					TabControl owner = hiddenFrom;
					hiddenFrom = null;
					owner.TabPages.Insert(System.Math.Min(hiddenIndex, owner.TabPages.Count), this);
				}
			}
		}
	}
}
