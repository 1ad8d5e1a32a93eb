/*
 * Renders a bordered table with a Name and Description header row and one row per model in List.
 * Both cells go through TableBuilder.BuildTableValue: the first gets the model itself, the second
 * its Description member's value, or null when there is none.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using Devart.SytaTor.Documenter.Builders.Html;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A two-column table of the models' names and descriptions.
	/// </summary>
	internal class HtmlForTableNameDescription : IElementBuilder
	{
		private readonly GenerationModel m_model;

		public HtmlForTableNameDescription(GenerationModel model)
		{
			m_model = model;
		}

		public IEnumerable<object> List { get; set; }

		/// <summary>
		/// Writes the links; null writes names only.
		/// </summary>
		public HtmlBuilderBase Owner { get; set; }

		public bool CheckCountIsGreaterThan0()
		{
			// Counts every item, including ones Build would skip.
			return List != null && List.Any();
		}

		public void Build(TextWriter textWriter)
		{
			// Precondition: List is set, since it is enumerated below without a null check.
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				TableBuilder.BeginTable(writer, "table-bordered");
				writer.WriteFullBeginTag("tr");
				TableBuilder.PrintHeaderCell(writer, DocumenterSR.NameColumn);
				TableBuilder.PrintHeaderCell(writer, DocumenterSR.DescriptionColumn);
				writer.WriteEndTag("tr");
				writer.WriteLine();
				// Without an Owner, a new HtmlBuilderBase over the same model is used, with null
				// for its other two arguments.
				var cells = new TableBuilder(Owner ?? new HtmlBuilderBase(m_model, null, null));
				foreach (IDocModel model in List.OfType<IDocModel>())
				{
					// Outside UI mode excluded models are left out; in UI mode every model is
					// listed. Items that are not IDocModel are always skipped.
					if (m_model.ApplicationMode != DocumenterApplicationMode.UI && model is IIncludable && !((IIncludable)model).Included)
						continue;
					writer.WriteFullBeginTag("tr");
					cells.BuildTableValue(writer, model);
					IProperty description = model.GetMember("Description");
					cells.BuildTableValue(writer, description == null ? null : description.Value);
					writer.WriteEndTag("tr");
					writer.WriteLine();
				}
				TableBuilder.EndTable(writer);
			}
		}
	}
}
