namespace Devart.SytaTor
{
	/// <summary>
	/// Texts of the search window.
	/// </summary>
	internal static class SqlSearchSR
	{
		/// <summary>
		/// Followed by the current database: "All databases of Shop".
		/// </summary>
		public static string AllCaption { get { return "All databases of"; } }

		public static string SystemCaptionPrefix { get { return "System databases of"; } }

		public static string SearchButton { get { return "Search"; } }

		public static string ModeObjects { get { return "Object names"; } }

		public static string ModeAttributes { get { return "Definitions"; } }

		public static string ModeAttributesAbsoluteMatch { get { return "Definitions (whole text)"; } }

		public static string ModeDataSearch { get { return "Data"; } }
	}
}
