/*
 * Fixed English words for captions and buttons, returned as literals. Unlike ShellSR, the button
 * words carry no '&' access-key marks.
 */
namespace Devart.Shell
{
	/// <summary>
	/// Common words of the user interface (captions of option pages and categories).
	/// </summary>
	public static class GlossaryRes
	{
		public static string General { get { return "General"; } }

		public static string Ready { get { return "Ready"; } }

		public static string Internal { get { return "Internal"; } }

		public static string CodeAnalysis { get { return "Code Analysis"; } }

		public static string Name { get { return "Name"; } }

		public static string Database { get { return "Database"; } }

		public static string User { get { return "User"; } }

		public static string YesButton { get { return "Yes"; } }

		public static string NoButton { get { return "No"; } }

		public static string IgnoreButton { get { return "Ignore"; } }

		public static string Design { get { return "Design"; } }

		public static string Columns { get { return "Columns"; } }
	
		public static string CancelButtonText { get { return "Cancel"; } }

		public static string Stop { get { return "Stop"; } }

		public static string Error { get { return "Error"; } }

		/// <summary>
		/// Two description|pattern pairs in FileDialog filter format; CSV comes first, so it is the
		/// filter selected by default.
		/// </summary>
		public static string CsvFileFilter { get { return "CSV files (*.csv)|*.csv|All files (*.*)|*.*"; } }
}
}
