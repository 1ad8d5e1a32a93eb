// Replaces DevExpress.XtraTab.PageAppearance (DevExpress, which cannot be had here): the
// appearances of a tab control's pages (their client area).
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
	public class PageAppearance
	{
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}
}
