using System.IO;
using System.Web.UI;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A text of the cover page: an editable text area in the preview (IsMultiline), otherwise a
	/// plain block with the same id and class.
	/// </summary>
	internal class StyledTextBuilder : IElementBuilder
	{
		public bool IsMultiline { get; set; }

		public string Id { get; set; }

		public string CssClass { get; set; }

		public string Watermark { get; set; }

		public string Text { get; set; }

		public int Rows { get; set; }

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				string tag = IsMultiline ? "textarea" : "div";
				writer.WriteBeginTag(tag);
				writer.WriteAttribute("id", Id);
				if (!string.IsNullOrEmpty(CssClass))
					writer.WriteAttribute("class", CssClass);
				if (IsMultiline)
				{
					writer.WriteAttribute("placeholder", Watermark ?? string.Empty, true);
					if (Rows > 0)
						writer.WriteAttribute("rows", Rows.ToString());
				}
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteEncodedText(Text ?? string.Empty);
				writer.WriteEndTag(tag);
			}
		}
	}
}
