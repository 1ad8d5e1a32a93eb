using System.IO;
using System.Web.UI;
using Devart.SytaTor.Documenter.Html;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// A description cell: the text, which the page script may open in a dialog titled Title.
	/// </summary>
	internal class ModalBuilder : IElementBuilder
	{
		private readonly HtmlBuilderBase owner;

		public ModalBuilder(HtmlBuilderBase owner)
		{
			this.owner = owner;
		}

		public string Id { get; set; }

		public string Title { get; set; }

		/// <summary>
		/// The number of the description in its table.
		/// </summary>
		public int IndexMember { get; set; }

		public string Text { get; set; }

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlTextWriterEx.Create(textWriter))
			{
				writer.WriteBeginTag("div");
				writer.WriteAttribute("id", Id + "-" + IndexMember);
				writer.WriteAttribute("class", "description");
				writer.WriteAttribute("title", Title ?? string.Empty, true);
				writer.Write(HtmlTextWriter.TagRightChar);
				HtmlTextFormatterBridge.WriteLines(HtmlUtility.EncodeString(Text), writer);
				writer.WriteEndTag("div");
			}
		}
	}
}
