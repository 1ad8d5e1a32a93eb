namespace Devart.SytaTor
{
	/// <summary>
	/// Tooltips of the text view buttons (word wrap, line numbers).
	/// </summary>
	internal static class TextCompareSR
	{
		public static string ShowLineNumbersCmdTooltip { get { return "Show Line Numbers"; } }
		public static string WordWrapCmdTooltip { get { return "Word Wrap"; } }
	}
}
