namespace Devart.Shell.Common
{
	/// <summary>
	/// Text shown in the user interface. The product ships its texts in one language only, so
	/// the text to show is the text given; null shows as empty.
	/// </summary>
	internal static class LocalizedText
	{
		public static string p3J1lSdJIL(string text)
		{
			return text ?? string.Empty;
		}
	}
}
