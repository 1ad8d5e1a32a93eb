// Replaces DevExpress.Utils.ToolTipControlInfo (DevExpress, which cannot be had here): the object a
// tool tip is for and its text.
namespace DevExpress.Utils
{
	public class ToolTipControlInfo
	{
		public ToolTipControlInfo(object obj, string text)
		{
			Object = obj;
			Text = text;
		}

		public object Object { get; private set; }

		public string Text { get; private set; }
	
		public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType)
			: this(obj, text)
		{
			Title = title;
			IconType = iconType;
		}

		public string Title { get; private set; }

		public ToolTipIconType IconType { get; private set; }
}
}
