using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The preview's list of the sections the user may include: one group per kind of object,
	/// with its toggle and the toggles of the sections of its pages (the ids are their names,
	/// which the document's data binding knows).
	/// </summary>
	internal class HtmlForSectionToInclude : IElementBuilder
	{
		private readonly GenerationModel m_model;

		public HtmlForSectionToInclude(GenerationModel model)
		{
			m_model = model;
		}

		public IEnumerable<object> List { get; set; }

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "sections-to-include");
				writer.Indent++;
				foreach (IProperty section in List.OfType<IProperty>())
				{
					HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "section-to-include");
					writer.Indent++;
					WriteToggle(writer, section, "section-name");
					var items = section.Value as IEnumerable<IProperty>;
					if (items != null)
					{
						HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "section-items");
						writer.Indent++;
						foreach (IProperty item in items)
							WriteToggle(writer, item, "section-item");
						writer.Indent--;
						writer.WriteEndTag("div");
						writer.WriteLine();
					}
					writer.Indent--;
					writer.WriteEndTag("div");
					writer.WriteLine();
				}
				writer.Indent--;
				writer.WriteEndTag("div");
			}
		}

		private static void WriteToggle(HtmlTextWriter writer, IProperty element, string cssClass)
		{
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", cssClass);
			var includable = element as IIncludable;
			new ToggleButtonBuilder { Id = MetadataUtils.GetMemberName(element), Checked = includable == null || includable.Included }.Build(writer);
			writer.WriteFullBeginTag("span");
			writer.WriteEncodedText(element.DisplayName);
			writer.WriteEndTag("span");
			writer.WriteEndTag("div");
			writer.WriteLine();
		}
	}
}
