// Replaces DevExpress.Utils.BaseToolTipItem (DevExpress, which cannot be had here): an item of a
// SuperToolTip, its text and where it is drawn.
using System.Drawing;

namespace DevExpress.Utils
{
	public class BaseToolTipItem
	{
		public string Text { get; set; }

		/// <summary>
		/// The item's rectangle inside the tool tip.
		/// </summary>
		public Rectangle Bounds { get; set; }
	}
}
