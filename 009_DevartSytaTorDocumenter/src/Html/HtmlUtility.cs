using System.Web;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// Text helpers of the HTML writer.
	/// </summary>
	internal static class HtmlUtility
	{
		/// <summary>
		/// The text HTML-encoded (&lt;, &gt;, &amp;, quotes).
		/// </summary>
		public static string EncodeString(string text)
		{
			return HttpUtility.HtmlEncode(text ?? string.Empty);
		}
	}
}
