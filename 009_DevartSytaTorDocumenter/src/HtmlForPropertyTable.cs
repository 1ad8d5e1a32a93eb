/*
 * Renders a list of IProperty items as a bordered table with a display-name column and a value
 * column, plus a column of include toggles in UI mode. Callers set the header texts and List, may
 * call CheckTableHasVisibleProperty to skip an empty table, and then call Build.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using Devart.SytaTor.Documenter.Builders.Html;

namespace Devart.SytaTor.Documenter
{
    internal class HtmlForPropertyTable : IElementBuilder
	{
        #region Fields
		/// <summary>
		/// ApplicationMode decides whether the include column is written and whether excluded
		/// properties are kept.
		/// </summary>
		private GenerationModel m_model;
		private string m_nameColumnHeader;
		private string m_valueColumnHeader;
		private string m_includeColumnHeader;
        #endregion

        #region Constructors
		public HtmlForPropertyTable(GenerationModel model)
		{
			m_model = model;
		}
        #endregion
		
        #region Properties
		public string NameColumnHeader
		{
			get { return m_nameColumnHeader; }
			set { m_nameColumnHeader = value; }
		}
		public string ValueColumnHeader
		{
			get { return m_valueColumnHeader; }
			set { m_valueColumnHeader = value; }
		}
		public string IncludeColumnHeader
		{
			get { return m_includeColumnHeader; }
			set { m_includeColumnHeader = value; }
		}
		public IEnumerable<object> List
		{
			get;
			set;
		}

		/// <summary>
		/// The owner of the value cells, which writes the links between pages.
		/// </summary>
		public HtmlBuilderBase Owner
		{
			get;
			set;
		}
        #endregion

        #region Methods
        /// <summary>
        /// Every item must be an IProperty or the cast fails. Only Visible is tested here, so
        /// outside UI mode this can be true even when every row is later skipped as not included.
        /// </summary>
        public bool CheckTableHasVisibleProperty()
		{
			return List.Cast<IProperty>().Any(p => p.Visible == true);
		}

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				WriteTable(writer);
			}
		}
        #endregion

		private void WriteTable(HtmlTextWriter writer)
		{
			bool writeHeader = true;
			// One TableBuilder formats all value cells; a bare HtmlBuilderBase is used when Owner
			// is null.
			TableBuilder htmlElementBuilderHelper = new TableBuilder(Owner ?? new HtmlBuilderBase(m_model, null, null));
			foreach (IProperty property in List)
			{
				if (IsGenerateOnlyIncludedInDocProperties(property))
					continue;
				// The table start and header row are written on the first property that passes the
				// filter, so header cells always come before data rows.
				if (writeHeader == true)
				{
					TableBuilder.BeginTable(writer, "table-bordered");
					writer.WriteFullBeginTag("tr");
					writer.WriteLine();
					writer.Indent++;
					TableBuilder.PrintHeaderCell(writer, NameColumnHeader, null);
					TableBuilder.PrintHeaderCell(writer, ValueColumnHeader, null);
					if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
					{
						TableBuilder.PrintHeaderCell(writer, IncludeColumnHeader, null);
					}
					writer.Indent--;
					writer.WriteEndTag("tr");
					writer.WriteLine();
					writeHeader = false;
				}
				writer.WriteFullBeginTag("tr");
				writer.WriteLine();
				writer.Indent++;
				{
					htmlElementBuilderHelper.BuildTableValue(writer, property.DisplayName);
					htmlElementBuilderHelper.BuildTableValue(writer, property.Value);
					if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
					{
						// In UI mode every visible property is cast to IIncludable, so each one
						// must implement it.
						var p = (IIncludable)property;
						writer.WriteBeginTag("td");
						writer.WriteAttribute("class", "check-column");
						writer.Write(HtmlTextWriter.TagRightChar);
						ToggleButtonBuilder htmTtoggle = new ToggleButtonBuilder();
						htmTtoggle.CssClass = null;
						// The toggle's id is the property name, and its state follows Included.
						htmTtoggle.Id = property.Name;
						htmTtoggle.Checked = p.Included;
						htmTtoggle.Build(writer);
						writer.WriteEndTag("td");
						writer.WriteLine();
					}
				}
				writer.Indent--;
				writer.WriteEndTag("tr");
				writer.WriteLine();
			}
			TableBuilder.EndTable(writer);
		}
		/// <summary>
		/// Returns true for rows to skip. Invisible properties are always skipped, and UI mode
		/// keeps every visible one. Other modes skip only an IIncludable with Included false, so a
		/// property without IIncludable is kept.
		/// </summary>
		private bool IsGenerateOnlyIncludedInDocProperties(IProperty property)
		{
			if (property.Visible == false)
				return true;
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
				return false;
			IIncludable p = property as IIncludable;
			return p != null && p.Included == false;
		}
	}
}
