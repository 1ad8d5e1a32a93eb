using System.IO;
using System.Web.UI;
using Devart.SytaTor.Documenter.Html;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A block of text (a description): an editable area in the preview, otherwise the text with
	/// its line breaks.
	/// </summary>
	internal class HtmlForText : IElementBuilder
	{
		private readonly GenerationModel m_model;

		public HtmlForText(GenerationModel model)
		{
			m_model = model;
		}

		public string Text { get; set; }

		public string Id { get; set; }

		public string Watermark { get; set; }

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
				{
					new StyledTextBuilder { IsMultiline = true, Id = Id, CssClass = "text-area", Watermark = Watermark, Text = Text, Rows = 4 }.Build(writer);
					return;
				}
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", Id, "text-block");
				mK.HtmlTextFormatter.WriteLines(HtmlUtility.EncodeString(Text), writer);
				writer.WriteEndTag("div");
			}
		}
	}
}
