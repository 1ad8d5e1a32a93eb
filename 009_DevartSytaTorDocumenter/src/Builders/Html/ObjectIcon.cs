/*
 * Writes an img tag followed by a span caption into the given writer. Each part is written only
 * when its property is set, so when both are empty nothing is written.
 */
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// An object icon followed by its caption.
	/// </summary>
	internal class ObjectIcon
	{
		private readonly HtmlBuilderBase owner;

		public ObjectIcon(HtmlBuilderBase owner)
		{
			this.owner = owner;
		}

		public string ImageCssClass { get; set; }

		public string Image { get; set; }

		public string Description { get; set; }

		public void Print(HtmlTextWriter writer)
		{
			if (!string.IsNullOrEmpty(Image))
			{
				writer.WriteBeginTag("img");
				if (!string.IsNullOrEmpty(ImageCssClass))
					writer.WriteAttribute("class", ImageCssClass);
				writer.WriteAttribute("src", Image);
				// The alt text is HTML-encoded and always present; it is empty when there is no
				// description.
				writer.WriteAttribute("alt", Description ?? string.Empty, true);
				writer.Write(HtmlTextWriter.SelfClosingTagEnd);
			}
			if (!string.IsNullOrEmpty(Description))
			{
				writer.WriteFullBeginTag("span");
				// The caption is encoded too, so markup characters in the description appear as
				// text.
				writer.WriteEncodedText(Description);
				writer.WriteEndTag("span");
			}
		}
	}
}
