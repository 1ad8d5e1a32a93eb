// Replaces DevExpress.XtraBars.BarItemLink (DevExpress, which cannot be had here): one place
// (a tool bar or a popup menu) where a bar item is shown.
namespace DevExpress.XtraBars
{
	public class BarItemLink
	{
		internal BarItemLink(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; private set; }

		/// <summary>
		/// A separator is drawn before the link.
		/// </summary>
		public bool BeginGroup { get; set; }
	}
}
