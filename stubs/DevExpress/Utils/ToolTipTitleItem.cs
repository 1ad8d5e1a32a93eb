// Replaces DevExpress.Utils.ToolTipTitleItem (DevExpress, which cannot be had here).
namespace DevExpress.Utils
{
	public class ToolTipTitleItem
	{
		public string Text { get; set; }
	}
}
