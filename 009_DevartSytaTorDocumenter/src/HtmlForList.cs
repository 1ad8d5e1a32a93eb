/*
 * Renders a ul with one li per item of List. Items drops nulls, and after SetIncluded(true) it
 * also drops excluded includable items. CheckListHasVisibleProperty applies the same filter, so it
 * is true exactly when Build would write at least one li.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using Devart.SytaTor.Documenter.Builders.Html;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A list of models (as links to their pages) or of values, one per line.
	/// </summary>
	internal class HtmlForList : IElementBuilder
	{
		private readonly GenerationModel m_model;
		private bool m_included;

		public HtmlForList(GenerationModel model)
		{
			m_model = model;
		}

		public IEnumerable<object> List { get; set; }

		/// <summary>
		/// Writes the links; null writes names only.
		/// </summary>
		public HtmlBuilderBase Owner { get; set; }

		/// <summary>
		/// True when only included items are shown.
		/// </summary>
		public void SetIncluded(bool included)
		{
			m_included = included;
		}

		public bool GetCheckingIncludingElementList()
		{
			return m_included;
		}

		public bool CheckListHasVisibleProperty()
		{
			return Items().Any();
		}

		private IEnumerable<object> Items()
		{
			// A null List counts as empty.
			if (List == null)
				return Enumerable.Empty<object>();
			return List.Where(item => item != null && !(m_included && item is IIncludable && !((IIncludable)item).Included));
		}

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				HtmlElementBuilderHelper.WriteBeginTag(writer, "ul", "list");
				writer.Indent++;
				foreach (object item in Items())
				{
					writer.WriteFullBeginTag("li");
					var model = item as DocModel;
					// A model is a link only when an Owner with a DocumentGenerator exists and the
					// model is included or Owner.CanShowLinks() allows it. Any other model falls
					// through to text.
					if (model != null && Owner != null && Owner.DocumentGenerator != null && (model.Included || Owner.CanShowLinks()))
					{
						writer.WriteBeginTag("a");
						writer.WriteAttribute("href", HtmlLinkHelper.GetLink(Owner.DocumentGenerator, model));
						writer.Write(HtmlTextWriter.TagRightChar);
						writer.WriteEncodedText(model.DisplayName ?? string.Empty);
						writer.WriteEndTag("a");
					}
					else
					{
						var property = item as IProperty;
						// A property prints as its DisplayName, a colon, then the property's own
						// ToString. Everything else prints its ToString. All text is HTML-encoded.
						writer.WriteEncodedText(property != null ? property.DisplayName + ": " + property : item.ToString());
					}
					writer.WriteEndTag("li");
					writer.WriteLine();
				}
				writer.Indent--;
				writer.WriteEndTag("ul");
			}
		}
	}
}
