using System.Web.UI;
using Devart.SytaTor.Documenter.Interfaces;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The head and end of a page part that is a page of its own (e.g. the footer frame).
	/// </summary>
	internal static class HtmlHeaderBlockBuilder
	{
		/// <param name="path">The path of the page from the documentation root, used for the title.</param>
		public static void Build(HtmlTextWriter writer, string title, string path, IMediaResolver resolver, string[] scriptFiles, string[] styleFiles, string bodyClass)
		{
			HtmlPageBuilderHelper.WriteHtmlHeader(writer, title, path, resolver, scriptFiles, styleFiles, bodyClass);
		}

		public static void BuildClosing(HtmlTextWriter writer)
		{
			HtmlPageBuilderHelper.WriteHtmlFooter(writer);
		}
	}
}
