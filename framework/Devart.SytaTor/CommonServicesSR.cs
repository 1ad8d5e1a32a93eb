/*
 * Supplies the fixed English texts of the SQL Search window and of the Script Changes command with
 * its clipboard and new-SQL-window targets.
 */
namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the common services' windows (SQL Search).
	/// </summary>
	public static class CommonServicesSR
	{
		public static string SqlSearchCaption { get { return "SQL Search"; } }

		public static string SqlSearchTextBeforeSearch { get { return "Type the text to search for and press Enter."; } }

		public static string SqlSearchNoMatchesFound { get { return "No matches found."; } }

		public static string SqlSearchSearching { get { return "Searching..."; } }

		/// <summary>
		/// This is a composite format string: formatting it with a count of 3 gives '3 object(s)
		/// found.'
		/// </summary>
		public static string SqlSearchFound { get { return "{0} object(s) found."; } }
	
		/// <summary>
		/// The Script Changes texts are the parent command's caption, then a caption and a tooltip
		/// for each of its two targets.
		/// </summary>
		public static string ScriptChangesCmdText { get { return "Script Changes"; } }

		public static string ScriptChangesToClipboardCmdText { get { return "To Clipboard"; } }

		public static string ScriptChangesToClipboardCmdTooltip { get { return "Copy the script to the clipboard"; } }

		public static string ScriptChangesToQueryCmdText { get { return "To New SQL Window"; } }

		public static string ScriptChangesToQueryCmdTooltip { get { return "Open the script in a new SQL document"; } }
}
}
