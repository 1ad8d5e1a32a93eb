using System.IO;
using System.Web.UI;
using Devart.SytaTor.Documenter.Html;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// Creates the page writers of the builders (one shared writer) and writes tags with a class.
	/// </summary>
	internal static class HtmlTextWriterEx
	{
		public static HtmlTextWriter Create(TextWriter writer)
		{
			return SharedHtmlTextWriter.Create(writer);
		}

		public static void WriteBeginTag(HtmlTextWriter writer, string tag, string cssClass)
		{
			SharedHtmlTextWriter.WriteBeginTag(writer, tag, cssClass);
		}
	}
}
