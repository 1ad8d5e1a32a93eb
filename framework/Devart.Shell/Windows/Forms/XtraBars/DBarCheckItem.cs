using DevExpress.XtraBars;

namespace Devart.Windows.Forms.XtraBars
{
	/// <summary>
	/// The product's check bar item.
	/// </summary>
	public class DBarCheckItem : BarCheckItem
	{
		/// <summary>
		/// Shows the item's current state on its tool bar and menu items again.
		/// </summary>
		public void Refresh()
		{
			Enabled = Enabled;
		}
	}
}
