// Replaces DevExpress.XtraEditors.XtraScrollableControl (DevExpress, which cannot be had here): a
// panel that scrolls its contents.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class XtraScrollableControl : Panel
	{
		public XtraScrollableControl()
		{
			AutoScroll = true;
		}

		/// <summary>
		/// Whether focusing a child scrolls it into view.
		/// </summary>
		public bool AlwaysScrollActiveControlIntoView { get; set; }

		public int ScrollBarSmallChange
		{
			get { return VerticalScroll.SmallChange; }
			set { VerticalScroll.SmallChange = value; }
		}

		protected override System.Drawing.Point ScrollToControl(Control activeControl)
		{
			return AlwaysScrollActiveControlIntoView ? base.ScrollToControl(activeControl) : DisplayRectangle.Location;
		}
	}
}
