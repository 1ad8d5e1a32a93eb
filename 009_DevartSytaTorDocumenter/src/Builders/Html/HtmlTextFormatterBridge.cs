using System.Web.UI;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// Writes text line by line through mK.HtmlTextFormatter.
	/// </summary>
	internal static class HtmlTextFormatterBridge
	{
		public static void WriteLines(string text, HtmlTextWriter writer)
		{
			mK.HtmlTextFormatter.WriteLines(text ?? string.Empty, writer);
		}
	}
}
