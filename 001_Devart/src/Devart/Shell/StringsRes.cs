namespace Devart.Shell
{
	/// <summary>
	/// The product library's plain texts.
	/// </summary>
	internal static class StringsRes
	{
		/// <summary>
		/// The copyright line; {0} is the year.
		/// </summary>
		public const string DevartCopyrightFormat = "Copyright \u00a9 {0} Devart. All rights reserved.";
	}
}
