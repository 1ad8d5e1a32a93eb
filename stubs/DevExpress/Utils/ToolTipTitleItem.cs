// Replaces DevExpress.Utils.ToolTipTitleItem (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public class ToolTipTitleItem : BaseToolTipItem
	{
		private readonly AppearanceObject appearance = new AppearanceObject();

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}
	}
}
