using System.Web.UI;
using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The head and the end of a page.
	/// </summary>
	internal static class HtmlPageBuilderHelper
	{
		/// <summary>
		/// Writes the doctype, the head (title, styles, scripts) and opens the body.
		/// </summary>
		/// <param name="bodyClass">The class of the body, or null.</param>
		public static void WriteHtmlHeader(HtmlTextWriter writer, string title, string plugInName, IMediaResolver resolver, string[] scriptFiles, string[] styleFiles, string bodyClass)
		{
			writer.WriteLine("<!DOCTYPE html>");
			writer.WriteFullBeginTag("html");
			writer.WriteLine();
			writer.WriteFullBeginTag("head");
			writer.WriteLine();
			writer.Indent++;
			writer.WriteLine("<meta charset=\"utf-8\" />");
			writer.WriteFullBeginTag("title");
			writer.WriteEncodedText(title ?? plugInName ?? string.Empty);
			writer.WriteEndTag("title");
			writer.WriteLine();
			foreach (string style in styleFiles ?? new string[0])
			{
				writer.WriteBeginTag("link");
				writer.WriteAttribute("rel", "stylesheet");
				writer.WriteAttribute("type", "text/css");
				writer.WriteAttribute("href", GetResourcePath(resolver, ResourceType.Style, style));
				writer.WriteLine(HtmlTextWriter.SelfClosingTagEnd);
			}
			foreach (string script in scriptFiles ?? new string[0])
			{
				writer.WriteBeginTag("script");
				writer.WriteAttribute("type", "text/javascript");
				writer.WriteAttribute("src", GetResourcePath(resolver, ResourceType.Script, script));
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteEndTag("script");
				writer.WriteLine();
			}
			writer.Indent--;
			writer.WriteEndTag("head");
			writer.WriteLine();
			writer.WriteBeginTag("body");
			if (!string.IsNullOrEmpty(bodyClass))
				writer.WriteAttribute("class", bodyClass);
			writer.WriteLine(HtmlTextWriter.TagRightChar);
		}

		public static void WriteHtmlFooter(HtmlTextWriter writer)
		{
			writer.WriteEndTag("body");
			writer.WriteLine();
			writer.WriteEndTag("html");
			writer.WriteLine();
		}

		/// <summary>
		/// The path of a resource as the page sees it; the file name itself when there is no
		/// resolver.
		/// </summary>
		public static string GetResourcePath(IMediaResolver resolver, ResourceType type, string fileName)
		{
			return resolver == null ? fileName : resolver.GetPath(type, fileName);
		}
	}
}
