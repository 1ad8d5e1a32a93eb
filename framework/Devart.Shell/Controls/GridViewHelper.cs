namespace Devart.Shell.Controls
{
	/// <summary>
	/// The hint a <see cref="CustomGridView"/> shows over an empty grid; Enabled turns it on.
	/// </summary>
	public class GridViewHelper
	{
		public bool Enabled { get; set; } = true;

		/// <summary>
		/// The bar manager whose menus the view's popup uses.
		/// </summary>
		public DevExpress.XtraBars.BarManager BarManager { get; set; }
	}
}
