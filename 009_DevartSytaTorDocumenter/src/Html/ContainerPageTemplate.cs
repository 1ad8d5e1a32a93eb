/*
 * Writes main.html, a shell of two iframes. The tree frame has the fixed name TREE and loads
 * TreeSource. The data frame is named DataFrameName and loads DataSource. Tree links target
 * DataFrameName, so both pages must use the same value for a click to open beside the tree.
 */
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// main.html: the tree view on the left and the data frame, which opens at DataSource.
	/// </summary>
	internal class ContainerPageTemplate : PageTemplateBase
	{
		public string Title { get; set; }

		public string DataSource { get; set; }

		public string DataFrameName { get; set; }

		public string TreeSource { get; set; }

		protected override void Write(HtmlTextWriter writer)
		{
			writer.WriteLine("<!DOCTYPE html>");
			writer.WriteFullBeginTag("html");
			writer.WriteLine();
			writer.WriteFullBeginTag("head");
			writer.WriteLine("<meta charset=\"utf-8\" />");
			writer.WriteFullBeginTag("title");
			// The title is HTML-encoded, and null gives an empty title.
			writer.WriteEncodedText(Title ?? string.Empty);
			writer.WriteEndTag("title");
			writer.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"main.css\" />");
			writer.WriteEndTag("head");
			writer.WriteLine();
			writer.WriteBeginTag("body");
			writer.WriteAttribute("class", "container-page");
			writer.WriteLine(HtmlTextWriter.TagRightChar);
			writer.WriteBeginTag("iframe");
			writer.WriteAttribute("class", "tree-frame");
			writer.WriteAttribute("name", "TREE");
			writer.WriteAttribute("src", TreeSource);
			writer.Write(HtmlTextWriter.TagRightChar);
			writer.WriteEndTag("iframe");
			writer.WriteLine();
			writer.WriteBeginTag("iframe");
			writer.WriteAttribute("class", "data-frame");
			writer.WriteAttribute("name", DataFrameName);
			// Backslashes in a file path become forward slashes for the URL. With no DataSource
			// the frame shows about:blank.
			writer.WriteAttribute("src", string.IsNullOrEmpty(DataSource) ? "about:blank" : DataSource.Replace('\\', '/'));
			writer.Write(HtmlTextWriter.TagRightChar);
			writer.WriteEndTag("iframe");
			writer.WriteLine();
			HtmlPageBuilderHelper.WriteHtmlFooter(writer);
		}
	}
}
