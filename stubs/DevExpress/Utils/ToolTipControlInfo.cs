// Replaces DevExpress.Utils.ToolTipControlInfo (DevExpress, which cannot be had here): the object a
// tool tip is for and its text.
namespace DevExpress.Utils
{
	public class ToolTipControlInfo
	{
		/// <summary>
		/// An empty info: showing it hides the tool tip and forgets the active object.
		/// </summary>
		public ToolTipControlInfo()
		{
		}

		public ToolTipControlInfo(object obj, string text)
		{
			Object = obj;
			Text = text;
		}

		public object Object { get; set; }

		public string Text { get; private set; }
	
		public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType)
			: this(obj, text)
		{
			Title = title;
			IconType = iconType;
		}

		/// <summary>
		/// The tool tip's title (shown above its text).
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// The image shown beside the tool tip's title (the WinForms tool tip shows none).
		/// </summary>
		public System.Drawing.Image ToolTipImage { get; set; }

		public ToolTipIconType IconType { get; set; }

		/// <summary>
		/// Whether the tool tip shows Text or SuperTip.
		/// </summary>
		public ToolTipType ToolTipType { get; set; }

		/// <summary>
		/// Where the tool tip shows relative to the pointer.
		/// </summary>
		public ToolTipLocation ToolTipLocation { get; set; }

		/// <summary>
		/// The delay in milliseconds before the tool tip shows.
		/// </summary>
		public int Interval { get; set; }

		public SuperToolTip SuperTip { get; set; }
}
}
