/*
 * Writes a span, carrying the container class when set, around a checkbox input whose id and
 * checked attributes appear only when set, for example <span class="x"><input type="checkbox"
 * id="y" checked="checked" /></span>.
 */
using System.IO;
using System.Web.UI;

namespace Devart.SytaTor.Documenter.Builders.Html
{
	/// <summary>
	/// A check box in a container (the include toggle of a section header).
	/// </summary>
	internal class CheckBoxBuilder : IElementBuilder
	{
		public string ContainerCss { get; set; }

		public string Id { get; set; }

		public bool Checked { get; set; }

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlTextWriterEx.Create(textWriter))
			{
				writer.WriteBeginTag("span");
				if (!string.IsNullOrEmpty(ContainerCss))
					writer.WriteAttribute("class", ContainerCss);
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteBeginTag("input");
				writer.WriteAttribute("type", "checkbox");
				if (!string.IsNullOrEmpty(Id))
					writer.WriteAttribute("id", Id);
				if (Checked)
					writer.WriteAttribute("checked", "checked");
				// SelfClosingTagEnd closes the input with " />", so no end tag follows it.
				writer.Write(HtmlTextWriter.SelfClosingTagEnd);
				writer.WriteEndTag("span");
			}
		}
	}
}
