/*
 * Renders the documentation's cover page as a complete HTML document: a page head with scripts and
 * styles, a header row, the cover block with logo, title and description, and an optional footer.
 * Every part branches on the model's ApplicationMode. In UI mode the markup carries editable
 * inputs, toggles, buttons and a date-format drop-down. In any other mode the same slots hold
 * read-only text, and the logo path is resolved through the resource provider. Callers fill the
 * plain properties and then call Build, which writes everything top to bottom into one
 * HtmlTextWriter; each helper keeps the writer's Indent balanced with the tags it opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.Shell;
using Devart.Shell.UI;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Build reads the current property values on every call and caches nothing, so the page can be
	/// rebuilt after changing any setting.
	/// </summary>
	internal class HtmlForFilePageBuilder : IElementBuilder
	{
		/// <summary>
		/// Supplies ApplicationMode, which chooses between editor and static markup, and the
		/// ResourceProvider used for header assets and the logo path.
		/// </summary>
		private GenerationModel m_model;
		private string m_title;
		private string m_description;
		private string m_titleImage;
		private string m_author;
		private string m_copyright;
		private string m_createdDateFormat;
		private string m_header;
		/// <summary>
		/// Style sheets used only outside UI mode; UI mode ignores this list and writes its own
		/// fixed set.
		/// </summary>
		private List<string> m_styles;
		private string m_plugInName;
		private bool m_showFooter;
		private bool m_showWaterMark;
		/// <summary>
		/// ShowFooter starts true and ShowWaterMark keeps the bool default false; Styles is seeded
		/// with main.css so static pages have a sheet even if the caller adds none.
		/// </summary>
		public HtmlForFilePageBuilder(GenerationModel model)
		{
			m_model = model;
			ShowFooter = true;
			m_styles = new List<string>();
			m_styles.Add("main.css");
		}

		public string Title
		{
			get { return m_title; }
			set { m_title = value; }
		}
		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}
		public string TitleImage
		{
			get { return m_titleImage; }
			set { m_titleImage = value; }
		}
		public string Author
		{
			get { return m_author; }
			set { m_author = value; }
		}
		public string Copyright
		{
			get { return m_copyright; }
			set { m_copyright = value; }
		}
		public string CreatedDateFormat
		{
			get { return m_createdDateFormat; }
			set { m_createdDateFormat = value; }
		}

		public string Header
		{
			get { return m_header; }
			set { m_header = value; }
		}
		public List<string> Styles
		{
			get { return m_styles; }
			set { m_styles = value; }
		}
		public string PlugInName
		{
			get { return m_plugInName; }
			set { m_plugInName = value; }
		}
		public bool ShowFooter
		{
			get { return m_showFooter; }
			set { m_showFooter = value; }
		}
		public bool ShowWaterMark
		{
			get { return m_showWaterMark; }
			set { m_showWaterMark = value; }
		}

		#region Implementation of IElementBuilder

		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				// The two modes load different assets: UI mode adds the toggle and binding scripts
				// for the editor, while static output takes its style sheets from Styles and adds
				// main.js.
				string[] scriptFiles = null, styleFiles = null;
				if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
				{
					scriptFiles = new[]
					{
						"jquery-1.12.0.min.js",
						"bootstrap.min.js",
						"bootstrap-toggle.js",
						"startpage.js",
						"binding.js"
					};
					styleFiles = new[]
					{
						"main.css",
						"design.css",
						"bootstrap-toggle.css",
					};
					
				}
				else
				{
					// Takes a copy of Styles, so changes to the list after this point do not
					// affect this page.
					styleFiles = Styles.ToArray();
					scriptFiles = new[]
					{
						"jquery-1.12.0.min.js", "bootstrap.min.js", "main.js",
					};
				}
				// The watermark class is passed only when ShowWaterMark is set, and null is passed
				// otherwise.
				HtmlPageBuilderHelper.WriteHtmlHeader(writer, Title, PlugInName,
					m_model.ResourceProvider, scriptFiles, styleFiles, ShowWaterMark ? "watermark" : null);
				// page-wrap encloses only the header and cover block; the footer is written after
				// this div is closed.
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "page-wrap");
				writer.Indent++;
				WriteHeader(writer);
				WriteStartPage(writer);
				writer.Indent--;
				writer.WriteEndTag("div");
				writer.WriteLine();
				if (ShowFooter)
				{
					WriteFooter(writer);
				}
				// Closes the document opened by WriteHtmlHeader, so it must stay the last write
				// inside the using block.
				HtmlPageBuilderHelper.WriteHtmlFooter(writer);
			}
		}
		#region Methods

		private void WriteStartPage(HtmlTextWriter writer)
		{
			// Nesting is content-cover-page > project-title > logo-area > title-image panel;
			// title-area later sits beside logo-area inside project-title, and the matching end
			// tags are written in reverse order further down.
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "content-cover-page");
			writer.Indent++;
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "project-title");
			writer.Indent++;
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "logo-area");
			writer.Indent++;

			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "title-image panel");
			writer.Indent++;
			// In UI mode a clear button with id ButtonClear sits above the image; its text is the
			// multiplication sign used as a close glyph.
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "title-image-buttons title-image-buttons-top");
				writer.Indent++;
				writer.WriteBeginTag("span");
				writer.WriteAttribute("id", "ButtonClear");
				writer.WriteAttribute("class", "btn btn-danger btn-xs btn-close");
				writer.WriteAttribute("role", "button");
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.Write("×"/*NOXLATE*/);
				writer.WriteEndTag("span"/*NOXLATE*/);
				writer.WriteLine();
				writer.Indent--;
				writer.WriteEndTag("div");
				writer.WriteLine();
			}
			// UI mode always writes the img with an id and the raw TitleImage as src. Other modes
			// write it only when TitleImage differs from ProjectLogoDefault, and then resolve src
			// through GetResourcePath, so a default logo produces no image in static output.
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				writer.WriteBeginTag("img");
				writer.WriteAttribute("id", "TitleImage");
				writer.WriteAttribute("class", "image-logo");
				writer.WriteAttribute("src", TitleImage);
				writer.WriteLine(HtmlTextWriter.TagRightChar);
			}
			else if (TitleImage != GenerationModel.ProjectLogoDefault)
			{
				writer.WriteBeginTag("img");
				writer.WriteAttribute("class", "image-logo");
				writer.WriteAttribute("src", HtmlPageBuilderHelper.GetResourcePath(m_model.ResourceProvider, ResourceType.Image, TitleImage));
				writer.WriteLine(HtmlTextWriter.TagRightChar);
			}
			
			// In UI mode a Browse button with id ButtonBrowse sits below the image; its text comes
			// from DocumenterSR.
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "title-image-buttons title-image-buttons-bottom");
				writer.Indent++;
				writer.WriteBeginTag("span");
				writer.WriteAttribute("id", "ButtonBrowse");
				writer.WriteAttribute("class", "btn btn-primary btn-browse");
				writer.WriteAttribute("role", "button");
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.Write(DocumenterSR.Browse);
				writer.WriteEndTag("span");
				writer.WriteLine();
				writer.Indent--;
				writer.WriteEndTag("div");
				writer.WriteLine();
			}
			

			// Closes title-image panel and then logo-area; each Indent-- pairs with an Indent++
			// made after the matching open tag.
			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();

			// This overload takes attribute pairs, which is how spellcheck="false" is added next
			// to the class.
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", new Tuple<string, string>("class", "title-area"),
				new Tuple<string, string>("spellcheck", "false"));
			writer.Indent++;
		    // IsMultiline is true only in UI mode; the Watermark text is the localized field name.
		    StyledTextBuilder titleHtmlTextBox = new StyledTextBuilder
		    {
		        IsMultiline = m_model.ApplicationMode == DocumenterApplicationMode.UI,
		        Id = "Title", 
		        CssClass = "title-main",
		        Watermark = DocumenterSR.Title, 
		        Text = Title
		    };
		    titleHtmlTextBox.Build(writer);
			writer.WriteLine();
			// Same pattern as the title box, with Rows = 4 giving the description more room.
			StyledTextBuilder descriptionHtmlTextBox = new StyledTextBuilder
			{
			    IsMultiline = m_model.ApplicationMode == DocumenterApplicationMode.UI,
			    Id = "Description", 
                Rows = 4,
			    CssClass = "title-description", 
                Watermark = DocumenterSR.ProjectDescription,
				Text = Description
			};
		    descriptionHtmlTextBox.Build(writer);
			writer.WriteLine();
			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();

			// Closes project-title and then content-cover-page, returning Indent to where this
			// method started.
			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
			writer.Indent--;
			writer.WriteEndTag("div");

			writer.WriteLine();
		}

		/// <summary>
		/// Writes a three-column header row: the left column holds the breadcrumb toggle (UI mode
		/// only), the middle column is empty, and the right column holds the header text.
		/// </summary>
		private void WriteHeader(HtmlTextWriter writer)
		{
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "header");
			writer.Indent++;
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "row");
			writer.Indent++;

			// WriteColumn opens one extra input-group div in UI mode, so every call must be paired
			// with WriteCloseColumn to close the same number of divs.
			WriteColumn(writer, "col-xs-4");

			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				WriteCaption(writer, DocumenterSR.Breadcrumbs);
				// Mini = false and Width = 70 override the toggle defaults, which are Mini true
				// and Width 0 (no data-width).
				ToggleButtonBuilder toggle = new ToggleButtonBuilder{Id = "EnableBreadcrumbs"};
				toggle.TextOn = DocumenterSR.On;
				toggle.TextOff = DocumenterSR.Off;
				toggle.Mini = false;
				toggle.Width = 70;
				toggle.Build(writer);
				writer.WriteLine();
			}

			WriteCloseColumn(writer);

			// An empty middle column keeps the three col-xs-4 columns filling Bootstrap's
			// 12-column row, so the header box stays right-aligned.
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "col-xs-4"/*NOXLATE*/);
			writer.WriteEndTag("div"); // col-xs-4
			writer.WriteLine();

			WriteColumn(writer, "col-xs-4 align-right");
 
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				WriteCaption(writer, DocumenterSR.Header);
			}
			// The header text box is written in both modes; only its Editable flag changes.
			WriteTextBox(writer, "Header", Header);


			WriteCloseColumn(writer);

			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
		}

		private void WriteFooter(HtmlTextWriter writer)
		{
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "footer");
			writer.Indent++;
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "row");
			writer.Indent++;

			WriteColumn(writer, "col-xs-4");
			WriteCaption(writer, DocumenterSR.Author);
			WriteTextBox(writer, "Autor", Author);
			WriteCloseColumn(writer);

			WriteColumn(writer, "col-xs-4 align-center");
			WriteCaption(writer, "&copy;");
			WriteTextBox(writer, "Copyright", Copyright);
			WriteCloseColumn(writer);

			// The extra dropup class takes effect only in UI mode, because WriteColumn ignores
			// cssClassInputGroup otherwise.
			WriteColumn(writer, "col-xs-4 align-right", "dropup");
			WriteCaption(writer, DocumenterSR.Created);
			// Shows the current time in CreatedDateFormat; for example, "dd/MM/yyyy" gives
			// day/month/four-digit year in the current culture, and a null format falls back to
			// the general "G" format.
			WriteTextBox(writer, "CreatedDateFormat", DateTime.Now.ToString(CreatedDateFormat));
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "input-group-btn");
				writer.Indent++;
				writer.WriteBeginTag("button");
				writer.WriteAttribute("type", "button");
				writer.WriteAttribute("id", "dropDownCreated");
				writer.WriteAttribute("class", "btn btn-default dropdown-toggle");
				writer.WriteAttribute("data-toggle", "dropdown");
				writer.WriteAttribute("aria-haspopup", "true");
				writer.WriteAttribute("aria-expanded", "false");
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.Write("&zwnj;");
				writer.WriteBeginTag("span");
				writer.WriteAttribute("class", "caret");
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteEndTag("span");
				writer.WriteEndTag("button");
				writer.WriteLine();
				// Each item's text is the .NET format string itself, not a date already formatted
				// with it.
				HtmlElementBuilderHelper.WriteBeginTag(writer, "ul", "CreatedDateFormatComboBox", "dropdown-menu dropdown-menu-right");
				writer.Indent++;
				WriteCreatedFormat(writer, "dd MMMM yyyy HH:mm");
				WriteCreatedFormat(writer, "dd MMMM yyyy");
				WriteCreatedFormat(writer, "dd MMMM");
				WriteCreatedFormat(writer, "yyyy/MM/dd");
				WriteCreatedFormat(writer, "dd/MM/yyyy");
				WriteCreatedFormat(writer, "MM/dd/yyyy");
				writer.Indent--;
				writer.WriteEndTag("ul");
				writer.WriteLine();
				writer.Indent--;
				writer.WriteEndTag("div");
				writer.WriteLine();
			}
			WriteCloseColumn(writer);

			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
		}

		/// <summary>
		/// Opens the column div, plus an input-group div in UI mode; Indent is raised once per
		/// opened div.
		/// </summary>
		private void WriteColumn(HtmlTextWriter writer, string cssClass, string cssClassInputGroup = null)
		{
			HtmlElementBuilderHelper.WriteBeginTag(writer, "div", cssClass);
			writer.Indent++;
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				if (String.IsNullOrEmpty(cssClassInputGroup))
					HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "input-group");
				else
					HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "input-group " + cssClassInputGroup);
				writer.Indent++;
			}
		}

		/// <summary>
		/// Text is written as is, without encoding; the input-group-addon class is added only in UI
		/// mode.
		/// </summary>
		private void WriteCaption(HtmlTextWriter writer, string text)
		{
			writer.WriteBeginTag("span");
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				writer.WriteAttribute("class", "input-group-addon");
			}
			writer.Write(HtmlTextWriter.TagRightChar);
			writer.Write(text);
			writer.WriteEndTag("span");
			writer.WriteLine();
		}

		/// <summary>
		/// Editable is true only in UI mode, so static pages get read-only text for the same id.
		/// </summary>
		private void WriteTextBox(HtmlTextWriter writer, string id, string text)
		{
			TextBoxBuilder box = new TextBoxBuilder
			{
				Id = id, 
				Text = text
			}; 
			box.Editable = m_model.ApplicationMode == DocumenterApplicationMode.UI;
			box.Build(writer);
			writer.WriteLine();
		}

		/// <summary>
		/// Static because its output does not depend on mode; the href of # gives a link target
		/// that leaves the page where it is.
		/// </summary>
		private static void WriteCreatedFormat(HtmlTextWriter writer, string text)
		{
			writer.WriteBeginTag("li"/*NOXLATE*/);
			writer.WriteAttribute("class", "item-created-format");
			writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteBeginTag("a"/*NOXLATE*/);
				   writer.WriteAttribute("href", "#");
				   writer.Write(HtmlTextWriter.TagRightChar);
				   writer.Write(text);
				writer.WriteEndTag("a"/*NOXLATE*/);
			writer.WriteEndTag("li"/*NOXLATE*/);
			writer.WriteLine();
		}

		/// <summary>
		/// Mirrors WriteColumn: in UI mode it first closes the input-group div, then it always
		/// closes the column div.
		/// </summary>
		private void WriteCloseColumn(HtmlTextWriter writer)
		{
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				writer.Indent--;
				writer.WriteEndTag("div");
				writer.WriteLine();
			}
			writer.Indent--;
			writer.WriteEndTag("div");
			writer.WriteLine();
		}
		#endregion
		#endregion
	}
}
