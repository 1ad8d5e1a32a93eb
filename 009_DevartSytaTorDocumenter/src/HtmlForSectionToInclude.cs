using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The preview's list of the sections the user may include, each with its toggle.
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
					var includable = section as IIncludable;
					new ToggleButtonBuilder { Id = MetadataUtils.GetMemberName(section), Checked = includable == null || includable.Included }.Build(writer);
					writer.WriteFullBeginTag("span");
					writer.WriteEncodedText(section.DisplayName);
					writer.WriteEndTag("span");
					writer.WriteEndTag("div");
					writer.WriteLine();
				}
				writer.Indent--;
				writer.WriteEndTag("div");
			}
		}
	}
}
