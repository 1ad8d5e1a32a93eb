using System.IO;
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// An HtmlTextWriter over a writer that others share: disposing it only flushes, so nested
	/// builders may each wrap the page's writer in their own using block.
	/// </summary>
	internal class SharedHtmlTextWriter : HtmlTextWriter
	{
		public SharedHtmlTextWriter(TextWriter writer)
			: base(writer, "\t")
		{
		}

		/// <summary>
		/// Wraps the writer; an HtmlTextWriter is wrapped over its inner writer and keeps its
		/// indent.
		/// </summary>
		public static HtmlTextWriter Create(TextWriter writer)
		{
			var html = writer as HtmlTextWriter;
			if (html == null)
				return new SharedHtmlTextWriter(writer);
			return new SharedHtmlTextWriter(html.InnerWriter) { Indent = html.Indent };
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Flush();
		}

		public override void Close()
		{
			Flush();
		}

		/// <summary>
		/// Writes &lt;tag class="cssClass"&gt; and a line break; no class attribute when cssClass is
		/// empty.
		/// </summary>
		public static void WriteBeginTag(HtmlTextWriter writer, string tag, string cssClass)
		{
			writer.WriteBeginTag(tag);
			if (!string.IsNullOrEmpty(cssClass))
				writer.WriteAttribute("class", cssClass);
			writer.WriteLine(HtmlTextWriter.TagRightChar);
		}
	}
}
