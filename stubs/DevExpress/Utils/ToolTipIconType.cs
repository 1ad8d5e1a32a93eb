// Replaces DevExpress.Utils.ToolTipIconType (DevExpress, which cannot be had here): the icon a tool
// tip shows.
namespace DevExpress.Utils
{
	public enum ToolTipIconType
	{
		None,
		Error,
		Warning
	}
}
