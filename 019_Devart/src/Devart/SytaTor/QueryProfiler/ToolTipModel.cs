namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// The tool tip of a history node: a title over a text, at most MaxWidth pixels wide.
	/// </summary>
	public class ToolTipModel
	{
		public string Title { get; set; }

		public string Text { get; set; }

		public int MaxWidth { get; set; }
	}
}
