/*
 * Writes a single-line field: an input with class form-control when Editable, otherwise a span.
 * Both carry Id, and a null Text is written as empty.
 */
using System.IO;
using System.Web.UI;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A one-line field: an input in the preview (Editable), otherwise a span with the text.
	/// </summary>
	internal class TextBoxBuilder : IElementBuilder
	{
		public string Id { get; set; }

		public string Text { get; set; }

		public bool Editable { get; set; }

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				if (Editable)
				{
					writer.WriteBeginTag("input");
					writer.WriteAttribute("id", Id);
					writer.WriteAttribute("type", "text");
					writer.WriteAttribute("class", "form-control");
					// The true argument makes the writer encode the value, so quotes in Text
					// cannot end the attribute.
					writer.WriteAttribute("value", Text ?? string.Empty, true);
					writer.Write(HtmlTextWriter.SelfClosingTagEnd);
				}
				else
				{
					writer.WriteBeginTag("span");
					writer.WriteAttribute("id", Id);
					writer.Write(HtmlTextWriter.TagRightChar);
					// In the span, Text is HTML-encoded.
					writer.WriteEncodedText(Text ?? string.Empty);
					writer.WriteEndTag("span");
				}
			}
		}
	}
}
